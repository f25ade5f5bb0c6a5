/*
 * Runs the stage. Each frame it spawns every Timetable entry whose Frame equals the layer's
 * counter, building the enemy for the owning GameScene's current world state, then advances the
 * counter. At ClearFrame it stops the player's life drain. IsCleared turns true from then on, and
 * GameScene reads it to end the game. The player passed in is added as the layer's first object.
 */
using asd;
using DreamTown.Object;
using System;
using System.Linq;

namespace DreamTown
{
    /// <summary>
    /// プレイヤーと敵と弾のレイヤーです。出現表に従って敵を出します。
    /// </summary>
    class StgLayer : Layer2D
    {
        // 敵の出現表 (出現するフレーム, 敵の生成)
        static readonly (int Frame, Func<WorldState, Enemy> Create)[] Timetable =
        {
            (60, state => new Enemy1(new Vector2DF(1380, 150), state)),
            (120, state => new Enemy1(new Vector2DF(1380, 400), state)),
            (240, state => new Enemy2(new Vector2DF(1380, 150), state, 0)),
            (240, state => new Enemy2(new Vector2DF(1380, 580), state, 1)),
            (480, state => new Enemy22(new Vector2DF(1380, 360), state)),
            (510, state => new Enemy22(new Vector2DF(1380, 360), state)),
            (540, state => new Enemy22(new Vector2DF(1380, 360), state)),
            (720, state => new Enemy3(new Vector2DF(1380, 200), state)),
            (720, state => new Enemy3(new Vector2DF(1380, 520), state)),
            (900, state => new Enemy21(new Vector2DF(1000, -60), state, 200)),
            (900, state => new Enemy21(new Vector2DF(1100, 780), state, 520)),
            (1260, state => new Enemy23(new Vector2DF(900, -60), state)),
            (1500, state => new Enemy4(new Vector2DF(1380, 360), state, new Vector2DF(1000, 360))),
            (1980, state => new Enemy24(new Vector2DF(1380, 360), state, 7, 8)),
        };

        // 最後の敵が動き終わった後のクリアのフレーム
        static readonly int ClearFrame = 2800;

        int frame;

        public Player Player { get; private set; }

        /// <summary>
        /// Turns true on the 2800th update, when the increment in OnUpdated first reaches
        /// ClearFrame. Using == there calls StopLifeDecracing on that update alone.
        /// </summary>
        public bool IsCleared => frame >= ClearFrame;

        public StgLayer(Player player)
        {
            Player = player;
            AddObject(player);
        }

        protected override void OnUpdated()
        {
            // The cast requires the layer to sit in a GameScene; any other scene throws
            // InvalidCastException.
            var state = ((GameScene)Scene).State;
            // The counter is read before it is incremented, so an entry at Frame 60 spawns on the
            // 61st update. Entries that share a Frame, such as the two at 240, spawn on the same
            // update.
            foreach (var entry in Timetable.Where(entry => entry.Frame == frame))
            {
                AddObject(entry.Create(state));
            }

            // クリアしたらライフが減らないようにする
            if (++frame == ClearFrame)
                Player.StopLifeDecracing();
        }
    }
}
