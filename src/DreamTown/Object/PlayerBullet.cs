/*
 * Player shot that flies right at 16 pixels per frame while spinning. It vanishes when an enemy
 * reports a hit or once it has fully passed the right window edge.
 */
using asd;
using Pelvevo.Altseed;
using System;

namespace DreamTown.Object
{
    /// <summary>
    /// プレイヤーの弾のオブジェクトです。
    /// </summary>
    internal class PlayerBullet : STGObject
    {
        Vector2DF velocity;

        /// <summary>
        /// PlayerBulletの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="position">プレイヤーの座標。</param>
        public PlayerBullet(Vector2DF position)
        {
            Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Bullet.png");

            Position = position;

            velocity = new Vector2DF(16, 0);

            this.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);

            Radius = 12;
        }

        protected override void OnUpdate()
        {
            Position += velocity;
            Angle += 5;

            // Only the right edge is checked because the velocity never has a leftward or vertical
            // part.
            if (Position.X - Texture.Size.X / 2 > Def.WindowWidth)
                Vanish();
        }

        /// <summary>
        /// ぶつかった時の処理を行います。
        /// </summary>
        /// <param name="obj">ぶつかったオブジェクト。</param>
        public override void OnCollide(STGObject obj)
        {
            Vanish();
        }
    }
}
