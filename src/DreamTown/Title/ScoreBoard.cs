/*
 * Title-screen score panel: a hidden root whose children are two label images and two number texts
 * for the high and low scores. The constructor creates save data if none exists, reads both
 * scores, and builds each child at a fixed offset anchored center-left. Each child is attached
 * with ChildMode.Position so it follows the root. OnStart then adds each child to the root's
 * layer, which is only reachable after the root itself has been added to one.
 */
using System.IO;

namespace DreamTown.Title
{
    //スコアボード
    class ScoreBoard : asd.TextureObject2D
    {
        public ScoreBoard()
        {
            // Only the root is hidden. Its children are separate objects that still draw on their
            // own.
            IsDrawn = false;
            //読み込むデータがなければ生成する
            if (!File.Exists(SaveDataManager.SaveDataPath))
                SaveDataManager.CreateInitialSaveData();
            //データ読み込み
            int highScore, lowScore;
            // This read relies on the save file, which the check above creates on a first run.
            SaveDataManager.ReadScore(out highScore, out lowScore);
            //テクスチャ
            var hiScoreTexture = new asd.TextureObject2D()
            {
                Position = new asd.Vector2DF(0, 0),
                Texture = asd.Engine.Graphics.CreateTexture2D("Textures/UI/HiScore.png")
            };
            AddChild(hiScoreTexture, asd.ChildMode.Position);
            Pelvevo.Altseed.CenterPositionHelper.SetCenterPosition(hiScoreTexture, Pelvevo.Altseed.CenterPosition.CenterLeft);
            // The low-score row sits 40 px below the high-score row.
            var lowScoreTexture = new asd.TextureObject2D()
            {
                Position = new asd.Vector2DF(0, 40),
                Texture = asd.Engine.Graphics.CreateTexture2D("Textures/UI/LowScore.png")
            };
            AddChild(lowScoreTexture, asd.ChildMode.Position);
            Pelvevo.Altseed.CenterPositionHelper.SetCenterPosition(lowScoreTexture, Pelvevo.Altseed.CenterPosition.CenterLeft);
            //スコアのフォント
            var scoreFont = asd.Engine.Graphics.CreateFont("Fonts/Number.aff");
            //ハイスコアのテキスト
            var hiScoreText = new asd.TextObject2D()
            {
                Position = new asd.Vector2DF(140, 0),
                Text = highScore.ToString(),
                Font = scoreFont
            };
            // Number texts sit 140 px to the right of their labels and share one font.
            AddChild(hiScoreText, asd.ChildMode.Position);
            Pelvevo.Altseed.CenterPositionHelper.SetCenterPosition(hiScoreText, Pelvevo.Altseed.CenterPosition.CenterLeft);
            //ロースコアのテキスト
            var lowScoreText = new asd.TextObject2D()
            {
                Position = new asd.Vector2DF(140, 40),
                Text = lowScore.ToString(),
                Font = scoreFont
            };
            AddChild(lowScoreText, asd.ChildMode.Position);
            Pelvevo.Altseed.CenterPositionHelper.SetCenterPosition(lowScoreText, Pelvevo.Altseed.CenterPosition.CenterLeft);
        }

        protected override void OnStart()
        {
            //子オブジェクトの描画をし直す
            foreach (var item in Children)
            {
                // Children are added to the root's layer here, in OnStart, because Layer is read
                // from the root.
                Layer.AddObject(item);
            }
        }
    }
}
