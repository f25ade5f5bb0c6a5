using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelvevo
{
    public static class Helper
    {
        /// <summary>
        /// 数値が一定の範囲内かを判定し、範囲内に納める。
        /// </summary>
        /// <param name="value"> 値 </param>
        /// <param name="min"> 最小値 </param>
        /// <param name="max"> 最大値 </param>
        /// <returns> 納められた値 </returns>
        public static int Clamp(int value, int min, int max)
        {
            // min equal to max is allowed and always returns min.
            if (min > max) { throw new ArgumentException("最大値は最小値以上である必要があります。"); }
            // A value equal to a bound returns that bound.
            if (value <= min) { return min; }
            else if (value >= max) { return max; }
            else { return value; }
        }
        /// <summary>
        /// 値が一定の範囲内かを判定し、範囲内に納める。
        /// </summary>
        /// <param name="value"> 値 </param>
        /// <param name="min"> 最小値 </param>
        /// <param name="max"> 最大値 </param>
        /// <returns> 納められた値 </returns>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable
        {
            if (min.CompareTo(max) > 0) { throw new ArgumentException("最大値は最小値以上である必要があります。"); }
            if (value.CompareTo(min) < 0) { return min; }
            else if (value.CompareTo(max) > 0) { return max; }
            else { return value; }
        }

        /// <summary>
        /// IEnumerable型の要素をランダムに取り出す。
        /// </summary>
        /// <param name="source"> あるIEnumerable型 </param>
        /// <param name="random"> 使用する乱数 </param>
        /// <returns> sourceから取り出された、ランダムなsourceの要素 </returns>
        public static T GetRandom<T>(this IEnumerable<T> source, Random random = null)
        {
            // Copies the source once, so the count and the index come from the same items. An
            // empty source throws.
            var sources = source.ToList();
            if (sources.Count == 0) { throw new InvalidOperationException("コレクションが空です。"); }
            // Callers drawing repeatedly can pass one Random to keep a single sequence.
            random = random ?? new Random();
            var index = random.Next(sources.Count);
            return sources[index];
        }
        /// <summary>
        /// Enumerableに値を追加する
        /// </summary>
        /// <param name="source"> 値を追加するIEnumerable型 </param>
        /// <param name="obj"> 値 </param>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, T obj)
        {
            // Lazy: the source is read only when the result is enumerated. obj always comes last,
            // even after an empty source.
            foreach (var item in source)
            {
                yield return item;
            }
            yield return obj;
        }
        /// <summary>
        /// source内の要素で、指定された条件を満たすもののIndexをすべて列挙する
        /// </summary>
        /// <param name="source"> Indexを取得する元のIEnumerable </param>
        /// <param name="func"> 指定された条件 </param>
        public static IEnumerable<int> IndexesOf<T>(this IEnumerable<T> source, Func<T, bool> func)
        {
            // The index counts every element, not only matches. For [3, 8, 5, 10] with x > 4 it
            // yields 1, 2 and 3.
            var index = 0;

            foreach (var item in source)
            {
                if (func(item)) { yield return index; }
                index++;
            }
        }
        /// <summary>
        /// sourceの要素ごとの確率密度関数用の配列を作る
        /// </summary>
        /// <param name="source"> 元のIEnumerable型 </param>
        /// <param name="frequencySelector"> 各要素の度数関数 </param>
        /// <returns> ProbabilityDensity型の配列 </returns>
        public static ProbabilityDensity[] CreateDensities<T>(this IEnumerable<T> source, Func<T, double> frequencySelector)
        {
            var list = new List<ProbabilityDensity>();
            // The source is enumerated twice, so it must yield the same items both times. For
            // frequencies 1 and 3 the sum is 4, giving (0, 0.25) and (0.25, 0.75).
            var sum = source.Sum(frequencySelector);
            var min = 0.0;

            foreach (var item in source)
            {
                var frequency = frequencySelector(item) / sum;
                list.Add(new ProbabilityDensity(min, frequency));
                min += frequency;
            }

            return list.ToArray();
        }
        /// <summary>
        /// 元のIEnumerableの要素を度数関数に従ってランダムに取り出す
        /// </summary>
        /// <param name="probabilityDensities"> 元のIEnumerable型の確率密度を表した配列 </param>
        /// <param name="random"> 使用する乱数 </param>
        /// <returns> 度数関数に従ってランダムに取り出される元のIEnumerable型の要素のIndex </returns>
        public static int GetRandom(ProbabilityDensity[] probabilityDensities, Random random = null)
        {
            random = random ?? new Random();
            var value = random.NextDouble();
            var index = 0;

            foreach (var item in probabilityDensities)
            {
                // Intervals are half-open, [Min, Min + Range), so neighbouring intervals never
                // both match.
                if (item.Min <= value && value < item.Min + item.Range) { return index; }
                index++;
            }

            // Returns the array length when no interval contains the value, for example with an
            // empty array.
            return probabilityDensities.Length;
        }
    }
}
