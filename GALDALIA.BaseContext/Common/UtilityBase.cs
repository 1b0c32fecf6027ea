using System;
using System.IO;
using System.Reflection;
using System.Xml;
using GALDALIA.BaseContext.Concrete;

namespace GALDALIA.BaseContext.Common
{
    /// <summary>
    /// Helpers shared by the services: configuration files, log text, user names and enums.
    /// </summary>
    public class UtilityBase
    {
        /// <summary>
        /// The text of &lt;section&gt;&lt;key&gt; under the root of the XML file; empty, with the error in rm,
        /// when it cannot be read.
        /// </summary>
        public static string GetConfigValue(ResultMessage rm, string path, string section, string key)
        {
            XmlElement element = GetElement(rm, path, section, key);
            return element == null ? string.Empty : element.InnerText;
        }

        /// <summary>
        /// The entry &lt;name&gt; under the root of DA.xml; null, with the error in rm, when it cannot be read.
        /// </summary>
        public static DA GetDA(ResultMessage rm, string path, string name)
        {
            XmlElement element = GetElement(rm, path, name);
            if (element == null)
            {
                return null;
            }

            return new DA
            {
                Server = element["Server"]?.InnerText,
                DataBase = element["DataBase"]?.InnerText,
                Uid = element["Uid"]?.InnerText,
                Pwd = element["Pwd"]?.InnerText,
                Others = element["Others"]?.InnerText
            };
        }

        /// <summary>
        /// A log line naming the method, then the message, then the exception when there is one.
        /// </summary>
        public static string GetExceptionMessage(MethodBase method, Exception ex, string message)
        {
            string text = string.Format("[{0}.{1}] {2}", method.DeclaringType.FullName, method.Name, message);
            return ex == null ? text : text + Environment.NewLine + ex;
        }

        public static string GetDomainUserName(string domain, string loginName)
        {
            return domain + @"\" + loginName;
        }

        public static T EnumParse<T>(string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }

        /// <summary>
        /// The element at the given names below the root of the XML file at path.
        /// </summary>
        private static XmlElement GetElement(ResultMessage rm, string path, params string[] names)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (Stream stream = File.OpenRead(path))
                {
                    doc.Load(stream);
                }

                XmlElement element = doc.DocumentElement;
                foreach (string name in names)
                {
                    element = element[name] ?? throw new InvalidOperationException(string.Format("{0} has no {1}", path, string.Join("/", names)));
                }
                return element;
            }
            catch (Exception ex)
            {
                rm.Status = 1;
                rm.ErrorMessage = ex.Message;
                return null;
            }
        }
    }
}
