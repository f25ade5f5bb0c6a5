/*
 * Enemy that eases in, fires six aimed shots, then eases out and vanishes. GetFlow is a coroutine
 * in which each yield of Unit.I spends one frame. The wait flag is cleared by the
 * EasingComponent2D completion callback, and it holds the flow until each 60-frame move ends.
 */
using System;
using System.Collections.Generic;
using asd;
using Pelvevo.Altseed;

namespace DreamTown.Object
{
    //撃って帰る
    class Enemy1:Enemy
    {
        public Enemy1(Vector2DF position,WorldState state):base(position,state)
        {
            Life = 3;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            bool wait = true;
            //左に行って止まる
            var stop = Position + new Vector2DF(-400, 100);
            this.AddComponent(new EasingComponent2D(stop, EasingStart.StartRapidly2, EasingEnd.EndSlowly2,60,
                () => wait = false), "Move");
            while (wait)
                yield return Unit.I;
            //6発撃つ
            for(int i = 0; i < 6; i++)
            {
                // Six shots fired ten frames apart take 60 frames in all.
                Shot(AngleToPlayer, 12f);
                //10フレームごとに
                for(int j = 0; j < 10; j++)
                    yield return Unit.I;
            }
            //60フレーム待つ
            for(int i = 0; i < 60; i++)
                yield return Unit.I;
            //離れて消える
            wait = true;
            // This target is measured from where the first move stopped, so the net offset from
            // spawn is (0, +200).
            var vanish = Position + new Vector2DF(400, 100);
            this.AddComponent(new EasingComponent2D(vanish, EasingStart.StartRapidly2, EasingEnd.EndSlowly2, 60,
                () => wait = false), "Move");
            while (wait)
                yield return Unit.I;
            Vanish();
        }
    }
}
