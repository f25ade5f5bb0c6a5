/*
 * Base for enemies whose behavior is a per-frame script. The constructor takes the enumerator from
 * GetFlow, and OnUpdate advances it one step each frame. Then, only while the scene is in the Real
 * state, OnUpdate checks every layer object for a PlayerBullet hit. Each hit goes through
 * OnCollide and lowers Life, and when Life reaches zero the enemy vanishes and plays its death
 * sound. Derived flows use Move, Shot, NwayShot, NwayAccelShot and AngleToPlayer to move and fire.
 * Move sets IsMoving until its easing finishes, which a flow can poll.
 */
using asd;
using Pelvevo;
using Pelvevo.Altseed;
using System;
using System.Collections.Generic;

namespace DreamTown.Object
{
    /// <summary>
    /// 敵のオブジェクトです。
    /// </summary>
    internal abstract class Enemy : STGObject
    {
        /// <summary>
        /// Supplies the enemy's behavior as an enumerator in which each MoveNext is one frame; once
        /// it has ended, further MoveNext calls return false and the enemy no longer acts through
        /// it.
        /// </summary>
        protected abstract IEnumerator<Unit> GetFlow();
        IEnumerator<Unit> flow { get; set; }
        protected int Life { get; set; }
        protected bool IsMoving { get; private set; }
        protected SoundSource ShotSound { get; set; }
        protected SoundSource DeathSound { get; set; }


        /// <summary>
        /// Enemyの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="position">敵の座標。</param>
        /// <param name="state">シーンの状態。</param>
        public Enemy(Vector2DF position, WorldState state)
        {
            Position = position;

            Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Enemy.png");

            this.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);

            Radius = 30;

            // Applies the starting scene state, so an enemy created during the Dream state starts
            // hidden.
            OnStateChanged(state);

            // Each PlayerBullet hit lowers Life by one, so with this value an enemy dies on the
            // fourth hit.
            Life = 4;

            flow = GetFlow();

            ShotSound = Engine.Sound.CreateSoundSource("Sounds/tm2_shoot003.wav", true);
            DeathSound = Engine.Sound.CreateSoundSource("Sounds/tm2_bom000.wav", true);
        }


        protected override void OnUpdate()
        {
            flow.MoveNext();

            // Hits from player bullets are only detected here in the Real state; in the Dream
            // state they are not checked.
            if (((GameScene)Layer.Scene).State == WorldState.Real)
            {
                foreach (var obj in Layer.Objects)
                {
                    // Layer objects that are not STGObject become null and are skipped by
                    // CollideWith.
                    CollideWith(obj as STGObject);
                }
            }

            if (Life <= 0)
            {
                Vanish();
                Engine.Sound.Play(DeathSound);
            }
        }

        // 指定されたオブジェクトが当たり判定に侵入した場合の処理です。
        private void CollideWith(STGObject obj)
        {
            if (obj == null || !obj.IsAlive)
                return;

            if (obj is PlayerBullet && IsCollide(obj))
            {
                OnCollide(obj);
                // Both sides are notified: the enemy loses one Life and the bullet's OnCollide
                // vanishes it.
                obj.OnCollide(this);
            }
        }

        /// <summary>
        /// オブジェクトが、他のオブジェクトに重なっているときの処理を行います。
        /// </summary>
        /// <param name="obj">衝突しているオブジェクト。</param>
        public override void OnCollide(STGObject obj)
        {
            Life--;
        }

        /// <summary>
        /// シーンの状態が変更したときの処理を行います。
        /// </summary>
        /// <param name="state">変更した状態。</param>
        public override void OnStateChanged(WorldState state)
        {
            IsDrawn = state == WorldState.Real;
        }

        /// <summary>
        /// Direction in degrees from the enemy's global position to the player's position, usable
        /// as the angle argument of the shot methods.
        /// </summary>
        protected float AngleToPlayer => (((StgLayer)Layer).Player.Position - GetGlobalPosition()).Degree;

        // 指定した目的地まで、指定したフレームをかけて、移動します。
        [Obsolete]
        protected void Move(Vector2DF goal, int count, Action callback)
        {
            AddComponent(new EasingComponent2D(goal, EasingStart.StartRapidly2, EasingEnd.EndSlowly2, count, callback), "Move");
        }
        protected void Move(Vector2DF goal, int count) {
            // The callback clears IsMoving when the easing finishes, so a flow can poll IsMoving
            // to wait for the move to end.
            AddComponent(new EasingComponent2D(goal, EasingStart.StartRapidly2, EasingEnd.EndSlowly2, count, () => IsMoving = false), "Move");
            IsMoving = true;
        }

        // 指定した角度にmspeedの速度で移動する弾を撃ちます。
        protected void Shot(float angle, float speed)
        {
            Engine.Sound.Play(ShotSound);
            // Starting from a unit vector, setting Degree and then Length gives a velocity of
            // speed pixels per frame in the given direction.
            var vel = new Vector2DF(1, 0);
            vel.Degree = angle;
            vel.Length = speed;
            Layer.AddObject(new EnemyBullet(Position, BulletKind.Red) { Velocity = vel });
        }

        // 指定した角度を中心に、指定した角度幅で、指定された弾数だけ
        // 扇状に、すべて指定した速度で、扇の中心から弾を撃ちます。
        protected void NwayShot(int way, float span, float angle, float speed)
        {
            Engine.Sound.Play(ShotSound);
            for (var i = 0; i < way; i++)
            {
                // Spreads way bullets span degrees apart, centred on angle. For example, way 3,
                // span 15 and angle 180 give 165, 180 and 195, and way 2 with span 10 gives 175
                // and 185.
                var degree = angle - span * (way - 1) / 2 + i * span;
                var vel = new Vector2DF(1, 0);
                vel.Degree = degree;
                vel.Length = speed;
                Layer.AddObject(new EnemyBullet(Position, BulletKind.Red) { Velocity = vel });
            }
        }

        protected void NwayAccelShot(int way, float span, float angle, float speed)
        {
            Engine.Sound.Play(ShotSound);
            for (var i = 0; i < way; i++)
            {
                var degree = angle - span * (way - 1) / 2 + i * span;
                var vel = new Vector2DF(1, 0);
                vel.Degree = degree;
                vel.Length = speed;
                // Same spread as NwayShot, but each velocity is passed to AccelEnemyBullet and the
                // bullets are blue.
                Layer.AddObject(new AccelEnemyBullet(Position, vel, BulletKind.Blue));
            }
        }


    }
}
