/*
 * Counts characters in text three ways with regular expressions; each result is a string length in
 * UTF-16 units.
 */
using System;
using System.Text.RegularExpressions;

namespace Thesis.Utility.Common
{
    public class WordCountCalculator
    {
        public static int CalculateHaveSpace(string str)
        {
            // Each bare \n becomes \r\n, so a line break counts two: "a\nb" gives 4.
            string haveSpacesStr = Regex.Replace(str, "\r?\n", "\r\n");
            haveSpacesStr = Regex.Replace(haveSpacesStr, @"^\s+|\s+$", "");
            return haveSpacesStr.Length;
        }

        public static int CalculateNoSpace(string str)
        {
            string noSpacesStr = Regex.Replace(str, @"\n", "");
            noSpacesStr = Regex.Replace(noSpacesStr, @"\r", "");
            noSpacesStr = Regex.Replace(noSpacesStr, @"\s+", "");
            return noSpacesStr.Length;
        }

        /// <summary>
        /// For example, "Hi, it's 42!" becomes "Hi its 42", then "数 数 数", then "数数数", which gives
        /// 3.
        /// </summary>
        public static int CalculateEnglish(string str)
        {
            string resultStr = Regex.Replace(str, @"[!-/:-@[-`{-~]", "");//过滤掉特殊字符
            resultStr = Regex.Replace(resultStr, @"[0-9A-Za-z]+", "数");//连续的数字和英文计为一个字
            resultStr = Regex.Replace(resultStr, @"\n|\r|\s+", "");
            return resultStr.Length;
        }

    }
}
