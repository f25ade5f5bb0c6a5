/*
 * Enemy that moves vertically to a given y, fires two rounds of accelerating fans aimed at the
 * player, rests, and then returns to its spawn height before vanishing.
 */
using System;
using System.Collections.Generic;
using asd;
using Pelvevo.Altseed;

namespace DreamTown.Object
{
    //撃って元の位置に帰る
    class Enemy21:Enemy
    {
        float y;
        public Enemy21(Vector2DF position,WorldState state,float y) : base(position,state)
        {
            Life = 8;
            this.y = y;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            // The target is read from y first. Then y is overwritten with the spawn Y, so the
            // final Move brings the enemy back there.
            Move(new Vector2DF(Position.X, y), 60);
            y = Position.Y;
            while (IsMoving)
                yield return Unit.I;
            //try1
            for(int i = 0; i < 8; i++)
            {
                // Each round is eight volleys 12 frames apart: 15 ways in the first round, then
                // 16.
                NwayAccelShot(15, 10, AngleToPlayer, 2);
                for (int j = 0; j < 12; j++)
                    yield return Unit.I;
            }
            //try2
            for(int i = 0; i < 8; i++)
            {
                NwayAccelShot(16, 10, AngleToPlayer, 2);
                for(int j = 0; j < 12; j++)
                    yield return Unit.I;
            }
            //休憩
            for(int i = 0; i < 60; i++)
                yield return Unit.I;
            //元の位置に戻る
            Move(new Vector2DF(Position.X, y), 60);
            while (IsMoving)
                yield return Unit.I;
            Vanish();
        }
    }
}
