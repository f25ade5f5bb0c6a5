/*
 * Enemy that flies to a random point, fires twelve aimed shots, then drops off the bottom and
 * vanishes.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //ランダムでどこからともなく現れ帰る
    class Enemy22:Enemy
    {
        public Enemy22(Vector2DF position,WorldState state):base(position,state)
        {
            Life = 4;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            //random
            var x = 700 + Def.Random.NextDouble() * 500;
            // X falls in [700,1200) and Y in [50, WindowHeight-50).
            var y = 50 + Def.Random.NextDouble() * (Def.WindowHeight - 100);
            Move(new Vector2DF((float)x, (float)y), 60);
            while(IsMoving)
                yield return Unit.I;
            //撃つ
            for(int i = 0; i < 12; i++)
            {
                Shot(AngleToPlayer, 11);
                for(int j = 0; j < 6; j++)
                    yield return Unit.I;
            }
            // It leaves straight down to y 1380 over 120 frames.
            Move(new Vector2DF(Position.X, 1380), 120);
            while (IsMoving)
                yield return Unit.I;
            Vanish();
        }
    }
}
