/*
 * Enemy that shifts 200 px left and then fires a two-way pair aimed at the player every 30 frames.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //大量管打ち
    class Enemy3:Enemy
    {
        public Enemy3(Vector2DF position,WorldState state):base(position,state)
        {
            Life = 5;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            bool wait = true;
            //ちょい左に行って止まる
            Move(Position + new Vector2DF(-200, 0), 30, () => wait = false);
            while (wait)
                yield return Unit.I;
            //永遠に撃つ
            while (true)
            {
                NwayShot(2, 40f, AngleToPlayer, 2f);
                for (int i = 0; i < 30; i++)
                    yield return Unit.I;
            }
        }
    }
}
