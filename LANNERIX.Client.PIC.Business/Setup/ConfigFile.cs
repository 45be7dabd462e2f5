/*
 * Reads and rewrites the PracticeKey value stored in an application's user settings XML file,
 * locating it by an XPath built from the settings type name.
 */
using System;
using System.Xml;
using System.IO;

using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.Business.Setup
{
	public class ConfigFile
	{
        private static XmlNode FindPracticeKeyNode(XmlDocument xd)
        {
            string sPracticeKeyXPath = String.Format(@"configuration/userSettings/{0}/setting[@name='PracticeKey']/value", Settings.TypeName);
            return xd.SelectSingleNode(sPracticeKeyXPath);
        }

        public static string LoadPracticeKey(string sConfigPath)
        {
            if (File.Exists(sConfigPath))
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver set, loading resolves no external DTDs or entities.
                xd.XmlResolver = null;
                xd.Load(sConfigPath);
                XmlNode node = FindPracticeKeyNode(xd);
                if (node != null)
                {
                    return node.InnerText;
                }
            }
            // A missing file and a missing setting both give an empty string, so callers cannot
            // tell them apart.
            return string.Empty;
        }

        public static bool UpdatePracticeKey(string sConfigPath, string sPracticeKey)
        {
            if (File.Exists(sConfigPath))
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(sConfigPath);
                XmlNode node = FindPracticeKeyNode(xd);
                if (node != null)
                {
                    // Only the value text changes; the whole document is then written back over
                    // the same file, tab-indented.
                    node.InnerText = sPracticeKey;
                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.IndentChars = "\t";
                    xws.Indent = true;
                    using (XmlWriter xw = XmlWriter.Create(sConfigPath, xws))
                    {
                        xd.Save(xw);
                    }
                    return true;
                }
            }
            // False means nothing was written: either the file or the setting was not found.
            return false;
        }
	}
}
