/*
 * Ring around the player that, in the Real state, counts a graze for each enemy bullet entering
 * its radius of 60 and reports it to the owner's OnGraze.
 */
using asd;
using Pelvevo.Altseed;
using System;

namespace DreamTown.Object
{
    class GrazeArea : STGObject
    {
        Player owner;

        public GrazeArea(Player owner)
        {
            this.owner = owner;

            Radius = 60;

            Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Graze.png");

            this.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);

            Scale = new Vector2DF(1.5f, 1.5f);
        }

        protected override void OnUpdate()
        {
            if(((GameScene)Layer.Scene).State == WorldState.Real)
            {
                foreach (var obj in Layer.Objects)
                {
                    var bullet = obj as EnemyBullet;
                    // IsGrazed makes each bullet count only once, even though it stays inside the
                    // ring for several frames.
                    if (bullet != null && bullet.IsGrazed == false && IsCollide(bullet))
                    {
                        OnCollide(bullet);
                        bullet.IsGrazed = true;
                    }
                }
            }
        }

        public override void OnCollide(STGObject obj)
        {
            owner.OnGraze();
        }

    }
}
