/*
 * Checks text for CJK ideographs U+4E00 to U+9FA5; null or empty input returns false without
 * running the regex.
 */
using System.Text.RegularExpressions;

namespace Thesis.Utility
{
    public static class StringUtility
    {
        /// <summary>
        /// 字符串中是否含有汉字
        /// </summary>
        public static bool IsChineseCharIn(string input)
        {
            return !string.IsNullOrEmpty(input) && Regex.IsMatch(input, @"[\u4e00-\u9fa5]");
        }
    }
}
