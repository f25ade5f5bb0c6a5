/*
 * Enemy that keeps moving while it fires fans at fixed angles, first toward mid-height and then
 * off the bottom of the window.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //扇を撃つため移動し続ける
    class Enemy23 : Enemy
    {
        public Enemy23(Vector2DF position, WorldState state) : base(position, state)
        {
            Life = 9;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            // The flow does not wait for this Move, so firing starts at once.
            Move(new Vector2DF(Position.X, Def.WindowHeight / 2), 120);
            for(int i = 0; i < 6; i++)
            {
                for(int j = 0; j < 8; j++)
                {
                    // The base angle steps by 10 each round, from 0 to 50.
                    NwayShot(20, 18, i * 10, 5);
                    for(int k = 0; k < 10; k++)
                        yield return Unit.I;
                }
                for(int j = 0; j < 80; j++)
                    yield return Unit.I;
                // After the third round it starts heading below the window. The flow then ends
                // without calling Vanish.
                if(i == 2)
                    Move(new Vector2DF(Position.X, Def.WindowHeight + 70), 180);
            }
        }
    }
}
