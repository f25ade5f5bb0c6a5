/*
 * Names the nine anchor points of an object, row by row from top-left to bottom-right.
 */
namespace Pelvevo.Altseed
{
    /// <summary>
    /// オブジェクトの起点の類型
    /// </summary>
    public enum CenterPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        CenterCenter,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }
}
