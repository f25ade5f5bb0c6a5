using System;
using asd;

namespace DreamTown.Object
{
    //減速してから加速する敵の弾
    class AccelEnemyBullet:EnemyBullet
    {
        int time;
        Vector2DF baseVelocity;
        public AccelEnemyBullet(Vector2DF position,Vector2DF velocity,BulletKind kind) : base(position, kind)
        {
            time = 0;
            Velocity = velocity;
            baseVelocity = velocity;
        }
        /// <summary>
        /// For 60 frames velocity drops by 1/60 of the start each frame, stopping at frame 60;
        /// after that it gains 1/60 per frame.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (time < 60)
            {
                Velocity -= baseVelocity / 60;
            }
            else
            {
                Velocity += baseVelocity / 60;
            }
            time++;
        }
    }
}
