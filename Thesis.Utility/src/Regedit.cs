/*
 * Stores and retrieves string settings under a fixed subkey of HKEY_LOCAL_MACHINE\SOFTWARE, and
 * reports failures through return values instead of exceptions.
 */
using System;
using Microsoft.Win32;

namespace Thesis.Utility
{
    public static class Regedit
    {
        /// <summary>
        /// 设置注册表
        /// </summary>
        public static string SetValue(string sKey, string sValue)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                // Writing under LocalMachine needs administrative rights; without them an
                // exception is raised and its message is returned.
                RegistryKey software = hklm.OpenSubKey("SOFTWARE", true);
                RegistryKey aimdir = software.OpenSubKey("Zalvivo", true);
                if (aimdir == null)
                {
                    aimdir = software.CreateSubKey("Zalvivo");
                }
                aimdir.SetValue(sKey, sValue);
                aimdir.Close();
                software.Close();

                // An empty string signals success; any other return value is an exception message.
                return "";

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 获取注册表
        /// </summary>
        public static string GetValue(string sKey)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                using (RegistryKey myreg = hklm.OpenSubKey("SOFTWARE\\Zalvivo", false))
                {
                    // A missing subkey or a missing value makes this throw, so the catch turns
                    // both cases into an empty string.
                    return myreg.GetValue(sKey).ToString();
                }

            }
            catch
            {
                return "";
            }
        }
    }
}
