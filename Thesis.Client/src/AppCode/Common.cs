/*
 * Reads and writes the client's INI settings through INIFile, opening a fresh INIFile on every
 * call. SavePassword keeps two parallel encrypted lists in the SoftSetting section, so the nth
 * saved password always belongs to the nth saved account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thesis.Utility;

namespace Thesis.Client.AppCode
{
    /// <summary>
    /// The client's settings in AppConfig.ini beside the program.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 读取配置项，没有时为空
        /// </summary>
        public static string GetINIVar(string section, string key)
        {
            return new INIFile().GetValueByKey(section, key);
        }

        /// <summary>
        /// 写入配置项
        /// </summary>
        public static bool SetINIVar(string section, string key, string value)
        {
            return new INIFile().SetValueByKey(section, key, value);
        }

        /// <summary>
        /// 记住登录账号和密码：最近登录的账号排在最前，它的密码替换旧的密码。
        /// 账号和密码各自以 "#E@" 连接后加密保存，Login.initPage 按同样的顺序读回。
        /// </summary>
        public static void SavePassword(Dictionary<string, string> lastLoginInfr, string account, string password)
        {
            // Example: with {a: p1, b: p2} and a login as b with p3, accounts becomes [b, a], the
            // dictionary gets b = p3, and the saved strings are b#E@a and p3#E@p1. The caller's
            // dictionary is changed in place, and an empty dictionary yields just the one account.
            var accounts = new List<string> { account };
            accounts.AddRange(lastLoginInfr.Keys.Where(a => a != account));
            lastLoginInfr[account] = password;

            SetINIVar("SoftSetting", "LastTimeLoginAccount", Encrypt.EncryptString(string.Join("#E@", accounts)));
            SetINIVar("SoftSetting", "LastTimeLoginPassword", Encrypt.EncryptString(string.Join("#E@", accounts.Select(a => lastLoginInfr[a]))));
        }
    }
}
