/*
 * Plays one game with a background layer of scrolling buildings under a StgLayer that holds the
 * player, and a world state that flips between Real and Dream. The player receives ToggleState and
 * a score-adding callback, so world flips and scoring both go through this scene. ToggleState
 * tells every STGObject and Building of the new state. Once the stage is cleared or the player is
 * dead, the scene waits EndWait frames, records the score and returns to the title.
 */
using asd;
using DreamTown.Object;
using DreamTown.Title;
using Pelvevo;
using System.Linq;

namespace DreamTown
{
    /// <summary>
    /// ゲーム本編のシーンです。背景の建物のレイヤーとシューティングのレイヤーを持ちます。
    /// </summary>
    class GameScene : Scene
    {
        // 背景の建物の種類
        static readonly int[] BuildingIds = { 1, 2, 3 };
        // 建物が現れる間隔 (フレーム)
        static readonly int BuildingSpan = 60;
        // クリアや死亡からゲームが終わるまでの時間 (フレーム)
        static readonly int EndWait = 120;

        Layer2D backgroundLayer;
        StgLayer stgLayer;
        int frame;
        int endCount;

        public WorldState State { get; private set; }
        public int Score { get; private set; }

        public GameScene()
        {
            State = WorldState.Real;

            backgroundLayer = new Layer2D();
            AddLayer(backgroundLayer);

            stgLayer = new StgLayer(new Player(ToggleState, score => Score += score));
            AddLayer(stgLayer);
        }

        // 現実と夢を切り替え、オブジェクトと建物に伝える
        void ToggleState()
        {
            State = State == WorldState.Real ? WorldState.Dream : WorldState.Real;

            foreach (var obj in stgLayer.Objects.OfType<STGObject>())
            {
                obj.OnStateChanged(State);
            }
            foreach (var building in backgroundLayer.Objects.OfType<Building>())
            {
                building.ChangeState(State);
            }
        }

        protected override void OnUpdated()
        {
            // 建物を右端から、画面の下に立たせて出す
            if (frame++ % BuildingSpan == 0)
            {
                // frame is 0 on the first update, so a building appears then and every 60 updates
                // after. Its depth is 0 to 7, and it takes the current state so it matches the
                // world.
                var building = new Building(BuildingIds.GetRandom(Def.Random), Def.Random.Next(8), State);
                building.Position = new Vector2DF(Def.WindowWidth + building.Texture.Size.X / 2, Def.WindowHeight);
                backgroundLayer.AddObject(building);
            }

            if (stgLayer.IsCleared || !stgLayer.Player.IsAlive)
                endCount++;

            // スコアを記録してタイトルに戻る
            if (endCount == EndWait)
            {
                // endCount keeps rising past EndWait, so the equality test saves the score and
                // changes scene once only.
                SaveDataManager.RecordScore(Score);
                Engine.ChangeScene(new TitleScene());
            }
        }
    }
}
