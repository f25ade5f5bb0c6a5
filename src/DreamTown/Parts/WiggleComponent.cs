/*
 * Component that swings its owner around a fixed center by a sine offset on each axis, and puts
 * the owner back at the center when it is removed.
 */
using System;
using asd;

namespace DreamTown.Parts
{
    //独特の揺れ方で揺れる
    class WiggleComponent : asd.Object2DComponent
    {
        float range;
        float timeCount;
        float baseSpeed;
        Vector2DF randomPhase;
        Vector2DF center;
        public WiggleComponent(Vector2DF center, float range, float speed )
        {
            this.center = center;
            this.range = range;
            this.baseSpeed = speed;
            timeCount = 0;
            var dice = new Random();
            randomPhase=new Vector2DF((float)dice.NextDouble(),(float) dice.NextDouble());
            // A phase of exactly zero is replaced by 1.
            randomPhase.X = randomPhase.X == 0 ? 1 : randomPhase.X;
            randomPhase.Y= randomPhase.Y == 0 ? 1 : randomPhase.Y;
        }
        protected override void OnUpdate()
        {
            // Both axes share one speed and differ only in phase, so the owner traces an ellipse,
            // which flattens to a line when the phases match.
            var deltaX = range * (float)Math.Sin(timeCount * baseSpeed + randomPhase.X);
            var deltaY = range * (float)Math.Sin(timeCount * baseSpeed + randomPhase.Y);
            Owner.Position = center + new Vector2DF(deltaX, deltaY);
            // The count advances by DeltaTime, so baseSpeed is in radians per unit of engine time.
            timeCount += Engine.DeltaTime;
        }
        public void VanishIt()
        {
            // The owner snaps back to the center before the component is removed.
            Owner.Position = center;
            Vanish();
        }
    }
}
