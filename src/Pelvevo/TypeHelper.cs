/*
 * Reflection helpers that list an enum's values as a typed sequence and test whether a type
 * implements an interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelvevo
{
    public static class TypeHelper
    {
        /// <summary>
        /// 列挙型の各値列挙する
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>() where T : struct
        {
            var type = typeof(T);
            // The struct constraint admits any value type, so non-enum types are rejected here at
            // run time.
            if (!type.IsEnum) { throw new ArgumentException("列挙型でない値が指定されました。", "T"); }
            return Enum.GetValues(type).Cast<T>();
        }
        /// <summary>
        /// 型が再帰的にTInterfaceを実装しているかどうか判定する
        /// </summary>
        public static bool IsImplementationOf<TInterface>(this Type type)
        {
            // GetInterfaces includes interfaces inherited from base types and other interfaces, so
            // indirect implementations count.
            return type.GetInterfaces().Contains(typeof(TInterface));
        }
    }
}
