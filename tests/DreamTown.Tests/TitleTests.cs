/*
 * Tests for the title scene. ShowTitle starts the engine at the game's window size, switches to
 * TitleScene, calls Run, and returns the texts of the single layer's text objects. The save data
 * tests check that the high and low recorded scores are shown, and that a missing save file is
 * recreated showing zeros. The last test presses Z and expects the game scene.
 */
using asd;
using DreamTown.Title;
using System.IO;
using System.Linq;
using Xunit;
using static DreamTown.Tests.Frames;

namespace DreamTown.Tests
{
    public class TitleTests
    {
        static string[] ShowTitle()
        {
            Engine.Initialize("test", Def.WindowWidth, Def.WindowHeight);
            Engine.ChangeScene(new TitleScene());
            Run("");
            // Single throws unless the scene has exactly one layer. The high score comes before
            // the low score.
            return Engine.CurrentScene.Layers.Single().Objects.OfType<TextObject2D>().Select(text => text.Text).ToArray();
        }

        [Fact]
        public void TitleShowsTheHighestAndLowestRecordedScores()
        {
            // Resetting the save data first keeps scores from earlier runs out of the result.
            // Recording 3, 1 and 5 must yield 5 and 1 whatever the order.
            SaveDataManager.CreateInitialSaveData();
            SaveDataManager.RecordScore(3);
            SaveDataManager.RecordScore(1);
            SaveDataManager.RecordScore(5);
            SaveDataManager.ReadScore(out var highScore, out var lowScore);
            Assert.Equal(5, highScore);
            Assert.Equal(1, lowScore);
            Assert.Equal(new[] { "5", "1" }, ShowTitle());
        }

        [Fact]
        public void TitleWithoutASaveFileCreatesOneAndShowsZeros()
        {
            // File.Delete does nothing if the file is already absent.
            File.Delete(SaveDataManager.SaveDataPath);
            Assert.Equal(new[] { "0", "0" }, ShowTitle());
            Assert.True(File.Exists(SaveDataManager.SaveDataPath));
        }

        [Fact]
        public void ZOnTheTitleStartsAGame()
        {
            ShowTitle();
            Run("Z", "");
            Assert.IsType<GameScene>(Engine.CurrentScene);
        }
    }
}
