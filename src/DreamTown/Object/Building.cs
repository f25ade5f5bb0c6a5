/*
 * Scrolling building that keeps the same place in the Real and Dream worlds and swaps between two
 * textures loaded up front. The constructor derives a grey tint and a leftward speed from depth,
 * applies the current world through ChangeState, and anchors the sprite at bottom center. Callers
 * switch worlds by calling ChangeState again. OnUpdate moves the building each frame and vanishes
 * it once it has scrolled off to the left.
 */
using System;
using System.Linq;
using asd;
using Pelvevo.Altseed;

namespace DreamTown.Object
{
    //夢、現実で位置が変わらない建物 976*480
    //テクスチャファイル名はBuilding{id}.png,Building{id}D.png
    class Building:asd.TextureObject2D
    {
        Texture2D realTexture;
        Texture2D dreamTexture;
        Color realColor;
        //このオブジェクトのベロシティ
        Vector2DF velocity;
        /// <param name="id">建物の種類</param>
        /// <param name="depth">描画順 0が手前で9奥、表示が手前</param>
        /// <param name="state">ワールドの状態</param>
        public Building(int id,int depth,WorldState state)
        {
            var path = "Textures/Buildings/Building" + id;
            // Real uses the plain file and Dream the D-suffixed one; e.g. id 3 gives
            // Building3D.png when Dream.
            realTexture = Engine.Graphics.CreateTexture2D(path + ".png");
            dreamTexture = Engine.Graphics.CreateTexture2D(path + "D.png");
            //色を作る
            byte r =(byte) Math.Min(64 + depth * 24, 255);
            byte g =(byte) Math.Min(64 + depth * 32, 255);
            byte b =(byte) Math.Min(64 + depth * 24, 255);
            realColor = new Color(r, g, b, 255);
            //ベロシティを作る 奥ほど遅いが、8と9も左へ進む
            velocity = new Vector2DF(-Math.Max(8 - depth, 1), 0);
            ChangeState(state);
            CenterPositionHelper.SetCenterPosition(this, Pelvevo.Altseed.CenterPosition.BottomCenter);
            // The value is negated so depth 0 draws in front of depth 9.
            DrawingPriority = -depth;
        }

        public void ChangeState(WorldState state)
        {
            switch (state)
            {
                case WorldState.Real:
                    Texture = realTexture;
                    Color = realColor;
                    break;
                case WorldState.Dream:
                    // Dream textures are drawn untinted, in plain white.
                    Texture = dreamTexture;
                    Color = new Color(255, 255, 255, 255);
                    break;
            }
        }
        
        protected override void OnUpdate()
        {
            Position += velocity;
            // The building is removed once X plus the full texture width drops below zero.
            if (Position.X + Texture.Size.X < 0)
            {
                Vanish();
            }
        }
    }
}
