using System;

namespace Pelvevo
{
    /// <summary>
    /// IEnumerableの各要素の確率密度を表したクラス
    /// </summary>
    public class ProbabilityDensity
    {
        /// <summary>
        /// 取り得る値の最小値
        /// </summary>
        public double Min { get; private set; }
        /// <summary>
        /// 値の取り得る範囲
        /// </summary>
        public double Range { get; private set; }

        /// <summary>
        /// IEnumerableの各要素の確率密度を表したクラスの新しいインスタンスを初期化
        /// </summary>
        /// <param name="min"> 取り得る値の最小値 </param>
        /// <param name="range"> 取り得る値の範囲 </param>
        public ProbabilityDensity(double min, double range)
        {
            // As built by CreateDensities, Min is the sum of all earlier ranges and Range is this
            // element's share of the total frequency.
            Min = min;
            Range = range;
        }
    }
}
