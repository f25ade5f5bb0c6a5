/*
 * Keeps the best and worst finished-game score in a two-line text file beside the program.
 * RecordScore reads the file if it exists, merges the new score with max and min, and rewrites
 * both lines. ReadScore only reads, and File.ReadAllLines throws if the file is missing.
 */
using System;
using System.IO;

namespace DreamTown
{
    /// <summary>
    /// ハイスコアとロースコアを、プログラムの隣のテキストファイルに保存します。
    /// 1行目がハイスコア、2行目がロースコアで、空のファイルはまだ記録がないことを表します。
    /// </summary>
    static class SaveDataManager
    {
        public static string SaveDataPath => Path.Combine(AppContext.BaseDirectory, "SaveData.txt");

        /// <summary>
        /// 記録のないセーブデータを作ります。
        /// </summary>
        public static void CreateInitialSaveData()
        {
            File.WriteAllText(SaveDataPath, "");
        }

        /// <summary>
        /// スコアを読み込みます。記録がなければどちらも0です。
        /// </summary>
        public static void ReadScore(out int highScore, out int lowScore)
        {
            var lines = File.ReadAllLines(SaveDataPath);
            // Fewer than two lines, as in the empty file CreateInitialSaveData writes, counts as
            // no record. A line that is not a number makes int.Parse throw.
            highScore = lines.Length < 2 ? 0 : int.Parse(lines[0]);
            lowScore = lines.Length < 2 ? 0 : int.Parse(lines[1]);
        }

        /// <summary>
        /// 終わったゲームのスコアを記録します。最初の記録はハイスコアとロースコアの両方になります。
        /// </summary>
        public static void RecordScore(int score)
        {
            var lines = File.Exists(SaveDataPath) ? File.ReadAllLines(SaveDataPath) : new string[0];
            // With a stored 3 and 3, a new score of 0 gives high max(0, 3) = 3 and low min(0, 3) =
            // 0.
            var highScore = lines.Length < 2 ? score : Math.Max(score, int.Parse(lines[0]));
            var lowScore = lines.Length < 2 ? score : Math.Min(score, int.Parse(lines[1]));
            File.WriteAllLines(SaveDataPath, new[] { highScore.ToString(), lowScore.ToString() });
        }
    }
}
