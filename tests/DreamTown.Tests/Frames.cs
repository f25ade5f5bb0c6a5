/*
 * Drives the engine frame by frame for the tests. Run feeds one line per frame to Console.In, so
 * DoEvents stops after exactly those frames. NewGame re-initializes the engine and queues a fresh
 * GameScene, which becomes current on the next Update.
 */
using asd;
using System;
using System.IO;
using System.Linq;
using Xunit;

// テストはエンジンの静的な状態を共有する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DreamTown.Tests
{
    /// <summary>
    /// Program.Main と同じループで、1行1フレームのキー入力を流します。
    /// </summary>
    static class Frames
    {
        public static void Run(params string[] frames)
        {
            Console.SetIn(new StringReader(string.Concat(frames.Select(keys => keys + "\n"))));
            while (Engine.DoEvents())
            {
                Engine.Update();
            }
        }

        public static void Run(int count, string keys = "")
        {
            Run(Enumerable.Repeat(keys, count).ToArray());
        }

        public static GameScene NewGame()
        {
            Engine.Initialize("test", Def.WindowWidth, Def.WindowHeight);
            var scene = new GameScene();
            Engine.ChangeScene(scene);
            return scene;
        }

        /// <summary>
        /// Throws if the scene holds no StgLayer or more than one.
        /// </summary>
        public static StgLayer Stg(this GameScene scene) => scene.Layers.OfType<StgLayer>().Single();
    }
}
