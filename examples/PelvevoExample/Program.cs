/*
 * Prints the results of Pelvevo's generic helpers on small inputs. It covers clamping, enum
 * listing, plain and weighted random picks, appending, matching indexes and an interface check. It
 * ends by expecting GetRandom on an empty array to throw InvalidOperationException.
 */
using Pelvevo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvevoExample
{
    //Pelvevo の汎用ヘルパーを呼んで結果を表示する
    static class Program
    {
        enum Fruit { Apple, Banana, Cherry }

        static void Main()
        {
            // A fixed seed makes both random picks repeat from run to run.
            var random = new Random(1);
            var fruits = TypeHelper.GetEnumValues<Fruit>().ToArray();

            Console.WriteLine("Clamp(15, 0, 10) = " + Helper.Clamp(15, 0, 10));
            Console.WriteLine("Clamp('a', 'c', 'z') = " + Helper.Clamp('a', 'c', 'z'));
            Console.WriteLine("GetEnumValues<Fruit>() = " + string.Join(", ", fruits));
            Console.WriteLine("GetRandom(fruits) = " + fruits.GetRandom(random));

            // Each weight is the enum's underlying value plus one, so Apple, Banana and Cherry
            // weigh 1, 2 and 3.
            var densities = fruits.CreateDensities(fruit => (double)fruit + 1);
            Console.WriteLine("CreateDensities(1, 2, 3) = " + string.Join(", ", densities.Select(d => "[" + d.Min.ToString("0.###") + ", " + (d.Min + d.Range).ToString("0.###") + ")")));
            // The weighted pick gives back an index, so it is looked up in fruits.
            Console.WriteLine("GetRandom(densities) = " + fruits[Helper.GetRandom(densities, random)]);

            Console.WriteLine("Append(Durian) = " + string.Join(", ", Helper.Append(fruits.Select(fruit => fruit.ToString()), "Durian")));
            Console.WriteLine("IndexesOf(x > 4) in 3, 8, 5, 10 = " + string.Join(", ", new[] { 3, 8, 5, 10 }.IndexesOf(x => x > 4)));
            Console.WriteLine("List<int> implements IEnumerable<int>: " + typeof(List<int>).IsImplementationOf<IEnumerable<int>>());

            try
            {
                new int[0].GetRandom();
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine("GetRandom(empty) refused: " + e.Message);
            }
        }
    }
}
