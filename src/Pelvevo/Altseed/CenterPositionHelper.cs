/*
 * Extension methods that set a 2D object's origin from one of nine anchor kinds. A texture object
 * is measured by its texture size and a text object by the size of its rendered text. GetPosition
 * then maps that size to an offset.
 */
using asd;
using Pelvevo;
using Pelvevo.Altseed;
using System;

namespace Pelvevo.Altseed
{
    /// <summary>
    /// オブジェクトを操作する指定した起点に原点を移動する機能を提供します。
    /// </summary>
    public static class CenterPositionHelper
    {
        /// <summary>
        /// 指定したオブジェクトを指定した起点の類型に応じて起点を移動します。
        /// </summary>
        /// <param name="obj">起点を移動したいオブジェクト。</param>
        /// <param name="centerPosition">移動したい起点の類型。</param>
        public static void SetCenterPosition(this TextureObject2D obj, CenterPosition centerPosition)
        {
            // Reads Texture.Size, so the texture must be assigned first, as the object
            // constructors here do.
            obj.CenterPosition = GetPosition(obj.Texture.Size, centerPosition);
        }

        /// <summary>
        /// 文字列オブジェクトを指定した起点の類型に応じて起点を移動します。
        /// </summary>
        /// <param name="obj">起点を移動したいオブジェクト。</param>
        /// <param name="centerPosition">移動したい起点の類型。</param>
        public static void SetCenterPosition(this TextObject2D obj, CenterPosition centerPosition)
        {
            // The size depends on the current text, so the origin must be set again after the text
            // or font changes.
            var size = obj.Font.CalcTextureSize(obj.Text, obj.WritingDirection);
            obj.CenterPosition = GetPosition(size, centerPosition);
        }

        private static Vector2DF GetPosition(Vector2DI size, CenterPosition centerPosition)
        {
            // Halves use integer division before conversion, so a 31 by 20 texture with
            // CenterCenter gets the origin (15, 10).
            switch (centerPosition)
            {
                case CenterPosition.TopLeft:
                    return new Vector2DF(0, 0);
                case CenterPosition.TopCenter:
                    return new Vector2DF(size.X / 2, 0);
                case CenterPosition.TopRight:
                    return new Vector2DF(size.X, 0);
                case CenterPosition.CenterLeft:
                    return new Vector2DF(0, size.Y / 2);
                case CenterPosition.CenterCenter:
                    return new Vector2DF(size.X / 2, size.Y / 2);
                case CenterPosition.CenterRight:
                    return new Vector2DF(size.X, size.Y / 2);
                case CenterPosition.BottomLeft:
                    return new Vector2DF(0, size.Y);
                case CenterPosition.BottomCenter:
                    return new Vector2DF(size.X / 2, size.Y);
                case CenterPosition.BottomRight:
                    return new Vector2DF(size.X, size.Y);
                default:
                    // Any value outside the nine anchors throws.
                    throw new Exception();
            }
        }
    }
}
