/*
 * Shows the title with a wiggling logo centred near the top and a score board below it. Pushing Z
 * starts a new GameScene.
 */
using asd;
using DreamTown.Parts;
using Pelvevo.Altseed;

namespace DreamTown.Title
{
    //タイトル画面 Zでゲーム開始
    class TitleScene : Scene
    {
        WiggleComponent wiggle;

        public TitleScene()
        {
            var layer = new Layer2D();
            AddLayer(layer);
            //揺れるタイトルロゴ
            var logo = new TextureObject2D()
            {
                Position = new Vector2DF(Def.WindowWidth / 2, 240),
                Texture = Engine.Graphics.CreateTexture2D("Textures/UI/Title.png")
            };
            logo.SetCenterPosition(CenterPosition.CenterCenter);
            wiggle = new WiggleComponent(logo.Position, 10, 2);
            logo.AddComponent(wiggle, "Wiggle");
            layer.AddObject(logo);
            layer.AddObject(new ScoreBoard() { Position = new Vector2DF(540, 480) });
        }

        protected override void OnUpdated()
        {
            // Push matches only the first frame Z is down, so a Z still held when arriving from a
            // game does not start another.
            if (Engine.Keyboard.GetKeyState(Keys.Z) == KeyState.Push)
            {
                wiggle.VanishIt();
                Engine.ChangeScene(new GameScene());
            }
        }
    }
}
