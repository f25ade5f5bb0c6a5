/*
 * Base for shooting-layer objects that collide as circles. Two objects overlap when their global
 * positions are closer than the sum of their radii; radii 10 and 5 overlap below 15. Subclasses
 * define OnCollide and may react to world flips.
 */
using asd;

namespace DreamTown.Object
{
    /// <summary>
    /// 円の当たり判定を持つシューティングのオブジェクトです。
    /// </summary>
    internal abstract class STGObject : TextureObject2D
    {
        /// <summary>
        /// 当たり判定の半径。
        /// </summary>
        public float Radius { get; set; }

        /// <summary>
        /// 二つの当たり判定の円が重なっているかを、グローバル座標で判定します。
        /// </summary>
        public bool IsCollide(STGObject obj)
        {
            return (GetGlobalPosition() - obj.GetGlobalPosition()).Length < Radius + obj.Radius;
        }

        /// <summary>
        /// オブジェクトが、他のオブジェクトに重なっているときの処理を行います。
        /// </summary>
        public abstract void OnCollide(STGObject obj);

        /// <summary>
        /// シーンの状態が変更したときの処理を行います。
        /// </summary>
        public virtual void OnStateChanged(WorldState state)
        {
        }
    }
}
