/*
 * Enemy bullet that moves by Velocity each frame while spinning, and vanishes when hit or once it
 * is fully outside the window. It fades to half opacity in the Dream state. The bullet checks no
 * collisions itself: Player detects hits against it, and GrazeArea marks it through IsGrazed.
 */
using asd;
using Pelvevo.Altseed;
using System;

namespace DreamTown.Object
{
    /// <summary>
    /// 敵の弾のオブジェクトです。
    /// </summary>
    internal class EnemyBullet : STGObject
    {
        public Vector2DF Velocity;
        /// <summary>
        /// Set by GrazeArea, so each bullet can be grazed only once.
        /// </summary>
        public bool IsGrazed { get; set; }

        /// <summary>
        /// EnemyBulletの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="position">弾の座標。</param>
        /// <param name="kind">弾の種類。</param>
        public EnemyBullet(Vector2DF position, BulletKind kind)
        {
            switch (kind)
            {
                case BulletKind.Red:
                    Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Bullet.png");
                    break;
                case BulletKind.Blue:
                    Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Bullet2.png");
                    break;
                default:
                    break;
            }

            Position = position;

            this.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);

            Radius = 15;

            Velocity = new Vector2DF(0, 0);

            IsGrazed = false;
        }

        /// <summary>
        /// Reads the scene state through Layer once the bullet has been started, so a bullet fired
        /// during the Dream state starts faded.
        /// </summary>
        protected override void OnStart()
        {
            OnStateChanged(((GameScene)Layer.Scene).State);
        }

        protected override void OnUpdate()
        {
            Position += Velocity;
            Angle += 5;

            var left = Position.X - Texture.Size.X / 2;
            var right = Position.X + Texture.Size.X / 2;
            var top = Position.Y - Texture.Size.Y / 2;
            var bottom = Position.Y + Texture.Size.Y / 2;

            // Vanishes only when the whole texture box is past an edge. For example, a 32-wide
            // texture at X = -17 has right = -1 and is removed.
            if (left > Def.WindowWidth || right < 0 || top > Def.WindowHeight || bottom < 0)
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

        /// <summary>
        /// シーンの状態が変更したときの処理を行います。
        /// </summary>
        /// <param name="state">変更した状態。</param>
        public override void OnStateChanged(WorldState state)
        {
            switch (state)
            {
                case WorldState.Real:
                    Color = new Color(255, 255, 255, 255);
                    break;
                case WorldState.Dream:
                    // Alpha 128 of 255 draws the bullet about half transparent; Player does not
                    // check hits in this state.
                    Color = new Color(255, 255, 255, 128);
                    break;
            }
        }
    }
}
