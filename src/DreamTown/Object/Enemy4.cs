/*
 * Enemy that stops at a given point, fires 32 dense fans, then leaves toward a fixed point on the
 * left and vanishes.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //超大量扇展開
    class Enemy4:Enemy
    {
        Vector2DF stop;
        public Enemy4(Vector2DF position,WorldState state, Vector2DF stop ):base(position,state)
        {
            Life = 10;
            this.stop = stop;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            bool wait = true;
            //指定したところに止まる
            Move(stop, 60, () => wait = false);
            while (wait)
                yield return Unit.I;
            //弾をばらまく
            for(int i = 0; i < 32; i++)
            {
                // The way count alternates between 36 and 37. The base angle stays fixed at 5 and
                // is not aimed at the player.
                NwayShot(36 + i % 2, 10f, 5f, 2f);
                for(int j = 0; j < 10; j++)
                    yield return Unit.I;
            }
            //離れて消える
            wait = true;
            // The exit target (-100,360) is the same whatever stop was.
            Move(new Vector2DF(-100, 360), 180, () => wait = false);
            while(wait)
                yield return Unit.I;
            Vanish();
        }
    }
}
