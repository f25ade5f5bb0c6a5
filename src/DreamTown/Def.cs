/*
 * Holds game-wide constants: window size, maximum life and one shared Random used for spawning
 * buildings.
 */
using System;

namespace DreamTown
{
    /// <summary>
    /// ゲーム全体で使う定数です。
    /// </summary>
    static class Def
    {
        public static readonly Random Random = new Random();

        public const int WindowWidth = 1280;
        public const int WindowHeight = 720;

        public const int MaxLife = 1000;
    }
}
