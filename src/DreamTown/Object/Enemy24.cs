/*
 * Enemy that moves to the window center, fires a rotating ring of accelerating bullets, then
 * leaves to the left and vanishes.
 */
using System;
using System.Collections.Generic;
using asd;

namespace DreamTown.Object
{
    //撃ち続けて左に消えていく
    class Enemy24:Enemy
    {
        float angleSpeed;
        int way;
        public Enemy24(Vector2DF position,WorldState state,float angleSpeed,int way):base(position,state)
        {
            this.angleSpeed = angleSpeed;
            this.way = way;
            Life = 20;
        }
        protected override IEnumerator<Unit> GetFlow()
        {
            Move(new Vector2DF(Def.WindowWidth / 2, Def.WindowHeight / 2), 60);
            while (IsMoving)
                yield return Unit.I;
            //撃ち続ける
            for(int i = 0; i < 70; i++)
            {
                // A spacing of 360/way spreads each volley over a full circle. The base angle
                // advances by angleSpeed per volley, so the ring turns across 70 volleys (560
                // frames).
                NwayAccelShot(way, 360f / way, i * angleSpeed, 5);
                for (int j = 0; j < 8; j++)
                    yield return Unit.I;
            }
            //左に逃げていく
            Move(new Vector2DF(-50, Def.WindowHeight / 2), 120);
            while (IsMoving)
                yield return Unit.I;
            Vanish();
        }
    }
}
