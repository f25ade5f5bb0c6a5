/*
 * Enemy that moves to a row chosen by the parity of its index, sprays 20 fan volleys, then exits
 * on that same side and vanishes.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //大量ばらまき
    class Enemy2:Enemy
    {
        int index;
        /// <param name="index">出発時に何体目か(偶数なら150、奇数なら580で止まる)</param>
        public Enemy2(Vector2DF position,WorldState state,int index):base(position,state)
        {
            Life = 5;
            this.index = index;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            bool wait = true;
            //指定した位置まで移動して止まる
            var stop = new Vector2DF(800, index % 2 == 0 ? 150 : 580);
            Move(stop, 20, () => wait = false);
            while (wait)
                yield return Unit.I;
            //弾を撃つ
            for(int i = 0; i < 20; i++)
            {
                // The way count alternates between 16 and 17. Twenty volleys five frames apart
                // last 100 frames.
                NwayShot(16 + i % 2, 8f, AngleToPlayer, 3f);
                for (int j = 0; j < 5; j++)
                    yield return Unit.I;
            }
            //画面外に帰る
            wait = true;
            // Even indexes leave from y 150 to y -150. Odd indexes leave from 580 to 900.
            var finish = new Vector2DF(800, index % 2 == 0 ? -150 : 900);
            Move(finish, 60, () => wait = false);
            while (wait)
                yield return Unit.I;
            Vanish();
        }
    }
}
