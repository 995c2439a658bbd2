/*
 * Reads and writes attributes in an XML configuration file whose path is kept in the static field
 * FsAppConfigFilePath. Both constructors overwrite that shared path, so the last instance created
 * decides which file every static read and every SetValue call uses. Each read loads the whole
 * file and turns any failure into a fixed error text. SetValue loads, edits and saves the whole
 * file.
 */
using System;
using System.Xml;

namespace Thesis.Utility
{
    /// <summary>
    ///  配置文件操作解系类，默认的配置文件名为:'app.config'
    /// </summary>
    public class doAppConfig
    {
        #region  变量

        /// <summary>
        /// Stays empty until a constructor runs, so a static read made before any instance exists
        /// fails to load and returns the error text.
        /// </summary>
        public static string FsAppConfigFilePath = "";	//配置文件路径
        #endregion

        #region  构造器与初始化

        /// <summary> 
        /// 初始化类，设定默认路程序路径下的App.Config为默认配置文件
        /// </summary>
        public doAppConfig()
        {
            // BaseDirectory is joined to the file name with no separator added, so this relies on
            // that directory string ending with one.
            FsAppConfigFilePath = AppDomain.CurrentDomain.BaseDirectory.Trim() + "app.config";
        }


        /// <summary>
        /// 初始化类，其中 sAppConfigFilePath 为自定义配置文件路径
        /// </summary>
        /// <param name="sAppConfigFilePath"></param>
        public doAppConfig(string sAppConfigFilePath)
        {
            FsAppConfigFilePath = sAppConfigFilePath;
        }

        /// <summary>
        /// 获取指定项目中的键值，参数：sxBasePath为配置XML路径，sItemName为 区名，sKey为参数名
        /// </summary>
        /// <param name="sxBasePath"></param>
        /// <param name="sItemName"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string GetConfigValue(string sxBasePath, string sItemName, string sKey)
        {
            // The base path and item name are joined with no separator, so the base must end with
            // / or the item must start with one: /configuration/ plus appSettings gives
            // /configuration/appSettings.
            return GetConfigValue(sxBasePath.Trim() + sItemName, sKey);

        }

        /// <summary>
        /// 获取配置参数
        /// </summary>
        /// <param name="sxPath"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string GetConfigValue(string sxPath, string sKey)
        {
            string fsReturn;

            XmlDocument dXmlDoc = new XmlDocument();
            dXmlDoc.XmlResolver = null;
            try
            {
                //Load Xmldocumnet
                dXmlDoc.Load(FsAppConfigFilePath);
                //Find XmlNode
                XmlElement dNodeToSet = (XmlElement)dXmlDoc.SelectSingleNode(sxPath);
                if (dNodeToSet != null)
                {
                    // GetAttribute returns an empty string when the attribute is missing, so an
                    // empty result can mean either an empty value or no such attribute.
                    fsReturn = dNodeToSet.GetAttribute(sKey);
                    return fsReturn;
                }
                else
                {
                    // A missing node and a load or XPath failure both return this same text. A
                    // caller can tell it apart from a real value only by comparing against it.
                    return (fsReturn = "读取错误！");
                }
            }
            catch (Exception)
            {
                fsReturn = "读取错误！";
                return fsReturn;
            }

        }


        
       #endregion




        #region  设定键值对

        /// <summary>
        /// 修改指定的配置参数
        /// </summary>
        /// <param name="sXBasePath"></param>
        /// <param name="sItemname"></param>
        /// <param name="sKey"></param>
        /// <param name="sValue"></param>
        public void SetValue( string sXBasePath,string sItemname, string sKey, string sValue)
        {
            XmlDocument dXmlDocToSet = new XmlDocument();
            dXmlDocToSet.XmlResolver = null;
            dXmlDocToSet.Load(FsAppConfigFilePath);
            //SelectSingleNode
            XmlNode dXmlNodeRoot = dXmlDocToSet.SelectSingleNode(sXBasePath);
            //Find XmlNode to add attribute
            XmlElement dNodeToSet = (XmlElement)(dXmlNodeRoot.SelectSingleNode(string.Format(@"{0}[@key='{1}']", sItemname, sKey)));


            //如果已经存在某个指定的项目则直接替换
            if (dNodeToSet != null)
            {
                dNodeToSet.SetAttribute("value", sValue);
            }
            //如果未存在某个指定的项目则新建
            else
            {
                //CreatNewNode
                XmlElement element1 = dXmlDocToSet.CreateElement(sItemname);
                element1.SetAttribute("key", sKey);
                element1.SetAttribute("value", sValue);
                dXmlNodeRoot.AppendChild(element1);

            }

            // The whole document is written back to the file, replacing its previous contents.
            dXmlDocToSet.Save(FsAppConfigFilePath);
        }

        #endregion
    }
}
