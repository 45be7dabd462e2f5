/*
 * Passes the install path and application key from one Setup step to a later one through a
 * one-line text file beside the executing assembly. CreateSetupTempFile writes the file, and
 * ProcessTempFile reads it back once and then deletes it.
 */
using System;
using System.Reflection;
using System.IO;

namespace LANNERIX.Client.PIC.Business.Setup
{
	public class ApplicationInfo
	{
        #region AppData Methods

        private static string GetTempPathname()
        {
            return Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "PIC_Install_Context.txt");
        }

        // An exception here by the caller would prevent the user from finishing Setup.
        public static void CreateSetupTempFile(string sApplicationPath, string sApplicationKey)
        {
            // Passing false overwrites any earlier file, so only the latest path and key survive.
            using (StreamWriter sw = new StreamWriter(GetTempPathname(), false))
            {
                sw.WriteLine(String.Format("{0}={1}{2}{3}={4}", ksPicPath, sApplicationPath, ksDelimiter, ksPicKey, sApplicationKey));
            }
        }

        // Values are already initialized to empty strings.  Exceptions here should
        // be trapped and logged, but should not keep Setup from completing normally.
        public static void ProcessTempFile(out string sApplicationPath, out string sApplicationKey)
        {
            sApplicationPath = string.Empty;
            sApplicationKey = string.Empty;

            string sPathname = GetTempPathname();

            if (File.Exists(sPathname))
            {
                using (StreamReader sr = new StreamReader(sPathname))
                {
                    // Only the first line is read; it is split on the delimiter into name=value
                    // pieces.
                    string[] asSettings = sr.ReadLine().Split(ksDelimiter);
                    foreach (string s in asSettings)
                    {
                        if (s.StartsWith(ksPicPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // Skips the name plus the '=' sign, so "PICPATH=X" yields "X"; names
                            // are matched case-insensitively.
                            sApplicationPath = s.Substring(ksPicPath.Length + 1);
                        }
                        else if (s.StartsWith(ksPicKey, StringComparison.OrdinalIgnoreCase))
                        {
                            sApplicationKey = s.Substring(ksPicKey.Length + 1);
                        }
                    }
                }
                // Deleting after reading makes the handoff one-shot; a second call finds no file
                // and returns empty strings.
                File.Delete(sPathname);
            }
        }

        private const string ksPicPath = "PICPATH";
        private const string ksPicKey = "PICKEY";
        private const char ksDelimiter = '$';
        #endregion AppData Methods
	}
}
