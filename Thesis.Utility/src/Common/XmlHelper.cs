/*
 * Escapes and unescapes the characters &, < and >, and reads or edits XML selected by XPath. Each
 * document method loads from sXmlData when it is non-empty and otherwise from the file at path.
 * XmlResolver is set to null, so no external resources are fetched. Both Read methods swallow
 * every exception and return null or an empty string. Insert, Update and Delete let exceptions
 * reach the caller and write the result to path with Save, even when the content came from
 * sXmlData.
 */
using System;
using System.Xml;

namespace Thesis.Utility.Common
{
    public class XmlHelper
    {
        public XmlHelper()
        {
        }

        /// <summary>
        /// 将有xml特殊字符的字符串转换成普通字符串
        /// &amp;变成&amp;amp;
        /// &lt;变成&amp;lt;
        /// &gt;变成&amp;gt;
        /// </summary>
        /// <param name="sValue">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string Escape(string sValue)
        {
            // Null and empty input both give an empty string.
            if (!string.IsNullOrEmpty(sValue))
            {
                // & must be replaced first. Otherwise the & in "&lt;" that was just added would be
                // escaped a second time.
                return sValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 将普通字符串转换成含有Xml特殊字符的字符串
        /// &amp;amp;变成&amp;
        /// &amp;lt;变成&lt;
        /// &amp;gt;变成&gt;
        /// </summary>
        /// <param name="sValue">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string UNEscape(string sValue)
        {
            if (!string.IsNullOrEmpty(sValue))
            {
                // &amp; is decoded last, so "&amp;lt;" comes out as "&lt;" and not "<".
                return sValue.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;","&");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 读取XML文件中的内容
        /// </summary>
        /// <param name="sXmlData">XML数据</param>
        /// <param name="path">Xml文件路径</param>
        /// <param name="xpath">Xpath路线</param>
        /// <returns>找到指定节点的XmlNodeList</returns>
        public static XmlNodeList Read(string sXmlData, string path, string xpath)
        {
            // The result is null when loading or the XPath fails. An XPath that matches nothing
            // gives an empty list, not null.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (string.IsNullOrEmpty(sXmlData))
                {
                    doc.Load(path);
                }
                else
                {
                    doc.LoadXml(sXmlData);
                }

                XmlNodeList nodeList = doc.SelectNodes(xpath);

                return nodeList;
            }
            catch
            {
            }

            // Reached only after an exception has been swallowed.
            return null;
        }

        /// <summary>
        /// 读取Xml中的内容
        /// </summary>
        /// <param name="sXmlData">Xml数据</param>
        /// <param name="path">Xml文件路径</param>
        /// <param name="xpath">Xpath路线</param>
        /// <param name="attribute">/@属性路径</param>
        /// <returns>读取出来的值</returns>
        public static string Read(string sXmlData, string path, string xpath, string attribute)
        {
            string value = "";

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (string.IsNullOrEmpty(sXmlData))
                {
                    doc.Load(path);
                }
                else
                {
                    doc.LoadXml(sXmlData);
                }

                XmlNode node = doc.SelectSingleNode(xpath);

                // An empty attribute reads the node's InnerText. A missing node or attribute
                // throws in this line, the exception is caught, and the result stays the empty
                // string set above.
                value = attribute.Equals("") ? node.InnerText : node.Attributes[attribute].Value;
            }
            catch 
            {
            }

            return value;
        }


        /// <summary>
        /// 在Xml中插入节点
        /// </summary>
        /// <param name="sXmlData">Xml数据</param>
        /// <param name="path">Xml文件路径</param>
        /// <param name="xpath">Xpath路线</param>
        /// <param name="element">插入的节点名</param>
        /// <param name="attribute">原节点插入时为属性名,添加子节点时为以节点名</param>
        /// <param name="value">属性值或节点值</param>
        public static void Insert(string sXmlData, string path, string xpath, string element, string attribute, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (string.IsNullOrEmpty(sXmlData))
                {
                    doc.Load(path);
                }
                else
                {
                    doc.LoadXml(sXmlData);
                }

                XmlNode node = doc.SelectSingleNode(xpath);

                // With an empty element the selected node itself is changed: the attribute is set
                // on it. If attribute is empty too, nothing changes, but the file is still saved.
                if (element.Equals(""))
                {
                    if (!attribute.Equals(""))
                    {
                        // The cast throws InvalidCastException when the XPath selects something
                        // other than an element, such as an attribute or text node.
                        XmlElement oXmlElement = (XmlElement)node;
                        oXmlElement.SetAttribute(attribute, value);
                    }
                }
                else
                {
                    // Otherwise a new child element is created and appended as the last child of
                    // the selected node. It carries value as its text when attribute is empty, or
                    // as that attribute otherwise.
                    XmlElement oXmlElement = doc.CreateElement(element);
                    if (attribute.Equals(""))
                    {
                        oXmlElement.InnerText = value;
                    }
                    else
                    {
                        oXmlElement.SetAttribute(attribute, value);
                    }
                    node.AppendChild(oXmlElement);
                }

                // Save writes to path even when the document was loaded from sXmlData, so path
                // must be writable in both cases.
                doc.Save(path);
            }
            catch 
            {
                // throw; rethrows the same exception and keeps its stack trace.
                throw;
            }
        }

        /// <summary>
        /// 更新Xml节点
        /// </summary>
        /// <param name="sXmlData">Xml数据</param>
        /// <param name="path">Xml文件路径</param>
        /// <param name="xpath">Xpath路线</param>
        /// <param name="attribute">属性名</param>
        /// <param name="value">属性值或节点值</param>
        public static void Update(string sXmlData, string path, string xpath, string attribute, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (string.IsNullOrEmpty(sXmlData))
                {
                    doc.Load(path);
                }
                else
                {
                    doc.LoadXml(sXmlData);
                }

                XmlNode node = doc.SelectSingleNode(xpath);
                // A null node passes the cast and fails on the next member call with
                // NullReferenceException, which reaches the caller.
                XmlElement oXmlElement = (XmlElement)node;
                if (attribute.Equals(""))
                {
                    // Setting InnerText replaces all child nodes of the element with a single text
                    // node.
                    oXmlElement.InnerText = value;
                }
                else
                {
                    oXmlElement.SetAttribute(attribute, value);
                }

                doc.Save(path);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除Xml中的指定节点或属性
        /// </summary>
        /// <param name="sXmlData">Xml数据</param>
        /// <param name="path">Xml文件路径</param>
        /// <param name="xpath">Xpath路线</param>
        /// <param name="attribute">属性名</param>
        public static void Delete(string sXmlData, string path, string xpath,string attribute)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (string.IsNullOrEmpty(sXmlData))
                {
                    doc.Load(path);
                }
                else
                {
                    doc.LoadXml(sXmlData);
                }
              
                XmlNode node = doc.SelectSingleNode(xpath);
                XmlElement oXmlElement = (XmlElement)node;
                // An empty attribute removes the whole node. Otherwise only the named attribute is
                // removed. A root node has no parent, and the exception reaches the caller.
                if (attribute.Equals(""))
                {
                    node.ParentNode.RemoveChild(node);
                }
                else
                {
                    // RemoveAttribute does nothing when the element has no attribute of that name.
                    oXmlElement.RemoveAttribute(attribute);
                }
                
                doc.Save(path);
            }
            catch 
            {
                throw;
            }
        }
    }
}
