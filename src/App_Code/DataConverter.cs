/*
 * Turns text into typed values and returns a fixed default, never an exception, when parsing
 * fails.
 */
using System;

namespace EvreTix.Common
{
    /// <summary>
    /// 文本到其他类型的转换，转换不了时取默认值
    /// </summary>
    public static class DataConverter
    {
        public static DateTime CDate(string input)
        {
            DateTime result;
            return DateTime.TryParse(input, out result) ? result : DateTime.MinValue;
        }
        public static int CLng(string input)
        {
            int result;
            // Null, "abc" and "3000000000" (beyond int range) all give 0.
            return int.TryParse(input, out result) ? result : 0;
        }
    }
}
