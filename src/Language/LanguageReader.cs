using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace selsanex.NavObjectEditor.Language
{
    /// <summary>
    /// This file is using in NavObjectEditor app, to read strings from language files.
    /// </summary>
    public partial class LanguageReader
    {
        /// <summary>
        /// XML object where language strings store.
        /// </summary>
        private static XmlDocument doc;

        /// <summary>
        /// static instance of LanguageReader
        /// </summary>
        private static volatile LanguageReader localInstance;

        /// <summary>
        /// object for lock on local instance creation
        /// </summary>
        private static readonly object syncRoot = new Object();

        /// <summary>
        /// Get static instance of LanguageReader. It will create a new one,
        /// if it does not exist yet.
        /// </summary>
        /// <returns>static instance of LanguageReader</returns>
        public static LanguageReader GetInstance()
        {
            // The unlocked check skips the lock once the instance exists; the second check under
            // the lock stops two threads that both saw null from each creating one.
            if (localInstance == null)
            {
                lock (syncRoot)
                {
                    if (localInstance == null) localInstance = new LanguageReader();
                }
            }
            return localInstance;
        }

        /// <summary>
        /// Create new instance of LanguageReader, and load selected language file
        /// </summary>
        public LanguageReader()
        {
            ReloadLanguage();
        }

        /// <summary>
        /// Load selected language file
        /// </summary>
        public void ReloadLanguage()
        {
            // The doc field is static, so reloading through any instance changes the strings that
            // every instance returns.
            doc = new XmlDocument();
            // An empty path from GetSettingsLanguageFullPath fails File.Exists, so an unset or
            // missing language falls back to English.xml.
            if (File.Exists(LanguageReader.GetSettingsLanguageFullPath()))
                doc.Load(LanguageReader.GetSettingsLanguageFullPath());
            else doc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "\\languages\\English.xml");
        }

        /// <summary>
        /// Get names of language files.
        /// 
        /// Names will be returned without file extension.
        /// </summary>
        /// <returns>names of language files in folder languages</returns>
        public static string[] GetLanguageFiles()
        {
            String path = System.AppDomain.CurrentDomain.BaseDirectory + "\\languages\\";
            // Only the top folder is searched, and a missing languages folder makes GetFiles
            // throw.
            FileInfo[] files = new DirectoryInfo(path).GetFiles("*.xml");
            String[] languageFile = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                languageFile[i] = files[i].Name;
                // Cuts the four-character ".xml" extension, so "English.xml" becomes "English".
                languageFile[i] = languageFile[i].Remove(languageFile[i].Length - 4, 4);
            }
            return languageFile;
        }

        /// <summary>
        /// Get full path to selected language file.
        /// </summary>
        /// <returns>path to selected language file</returns>
        public static string GetSettingsLanguageFullPath()
        {
            if (GetSettingsLanguage() != "")
                return System.AppDomain.CurrentDomain.BaseDirectory + "\\languages\\" + GetSettingsLanguage() + ".xml";
            return "";
        }

        /// <summary>
        /// Get language string from selected language file.
        /// </summary>
        /// <param name="nodeName">nodeName of translated string to return.</param>
        /// <returns>string from language file selected in application settings</returns>
        public string GetLanguageNode(String nodeName)
        {
            try
            {
                 // First throws when no singlestring has a matching name attribute; the catch
                 // turns that, or any other failure, into an empty result.
                 XmlNode searchnode = doc.SelectNodes("/language/singlestring").Cast<XmlNode>().First(node => node.Attributes.GetNamedItem("name").Value == nodeName);
                 if (searchnode != null) return searchnode.InnerText;
            }
            catch { }
            return "";
        }
    }
}
