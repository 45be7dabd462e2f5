using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.IO;

using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.Business
{
	/// <summary>
	/// Creates temporary files, opens them with their associated program, and deletes them in the
	/// background once expired.
	/// </summary>
	public class TemporaryFile
	{
        #region Public Methods: Files

        public static string GetTempFilename(string sExtension)
        {
            string sFilename;
            string sPathname;

            // Loops until a name is not already in use; a fresh GUID almost never collides.
            do
            {
                sFilename = String.Format("{0}.{1}", Guid.NewGuid().ToString("D"), sExtension);
                sPathname = Path.Combine(Path.GetTempPath(), sFilename);

            } while (File.Exists(sPathname));


            return sPathname;
        }

        public static bool ViewFile(byte[] bFileContents, string sExtension)
        {
            try
            {
                if (bFileContents == null)
                {
                    return false;
                }

                string sPathname = GetTempFilename(sExtension);

                using (FileStream fs = new FileStream(sPathname, FileMode.Create, FileAccess.ReadWrite))
                {
                    fs.Write(bFileContents, 0, bFileContents.Length);
                }

                // This command opens the document first because apparently some programs can't
                // work with an input and output stream for the same file.
                try
                {
                    // If the viewer fails to start, the file is still queued for deletion before
                    // the error is rethrown.
                    System.Diagnostics.Process.Start(new ProcessStartInfo(sPathname));
                }
                catch
                {
                    AddTemporaryFile(sPathname);
                    throw;
                }

                // Queue the temporary file for deletion under the specified parameters.
                AddTemporaryFile(sPathname);

                // Because an exception hasn't been thrown, we must assume success.
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddError(ErrorSeverity.Exception, String.Format("The following error occurred while opening a file with an extension of {0}: {1}", sExtension, ex.ToString()));
            }
            return false;
        }

        #endregion Public Methods: Files

        #region Private Data Structures

        private class TemporaryFileInfo
        {
            String _Pathname;
            public String Pathname { get { return _Pathname; } }

            DateTime _ExpirationDate;
            public DateTime ExpirationDate { get { return _ExpirationDate; } }

            public TemporaryFileInfo(String sPathname, DateTime dtExpirationDate)
            {
                _Pathname = sPathname;
                _ExpirationDate = dtExpirationDate;
            }
        }

        #endregion Private Data Structures

        #region Temporary File Deletion

        private static List<TemporaryFileInfo> _TemporaryFiles = new List<TemporaryFileInfo>();

        public static void AddTemporaryFile(String sPathname)
        {
            // Expires immediately, so deletion is attempted on the next pass and retried every 5
            // seconds while the file stays locked.
            AddTemporaryFile(sPathname, DateTime.Now);
        }

        public static void AddTemporaryFile(String sPathname, DateTime dtExpirationDate)
        {
            lock (_lock)
            {
                _TemporaryFiles.Add(new TemporaryFileInfo(sPathname, dtExpirationDate));
                // The cleanup thread starts only when the list goes from empty to one entry;
                // ProcessFiles exits when it drains the list under the same lock, so exactly one
                // thread runs at a time.
                if (_TemporaryFiles.Count == 1)
                {
                    // A background thread, so a file still held open does not keep the
                    // application from exiting.
                    Thread t = new Thread(ProcessFiles);
                    t.IsBackground = true;
                    t.Start();
                }
            }
        }

        private static void ProcessFiles()
        {
            while (true)
            {
                // We don't need to mess around with this thread very frequently at all.  Just enough
                // to delete old temporary files.
                Thread.Sleep(5000);

                TemporaryFileInfo[] atfi;
                lock (_lock)
                {
                    // Works on a snapshot so file deletion happens outside the lock.
                    atfi = _TemporaryFiles.ToArray();
                }

                List<TemporaryFileInfo> removeList = new List<TemporaryFileInfo>();
                foreach (TemporaryFileInfo tfi in atfi)
                {
                    // Still don't want to delete it yet.
                    if (tfi.ExpirationDate > DateTime.Now)
                    {
                        continue;
                    }

                    String sPathname = tfi.Pathname;

                    // Depending on how the temporary file gets deleted, this might
                    // already be completed.
                    if (!File.Exists(sPathname))
                    {
                        removeList.Add(tfi);
                        continue;
                    }

                    try
                    {
                        // Try to delete the file...
                        File.Delete(sPathname);

                        // ...and remove it from the queue once it is gone.
                        removeList.Add(tfi);
                    }
                    catch
                    {
                        // Chances of failing are high if the file is still being used.
                        // The problem is that if a user is forced to leave the document
                        // up for a long time, we should consider this a fair use of the
                        // temporary file and not expect it to be deleted until either the
                        // user closes the temporary file or the prescribed amount of time
                        // has passed to where we'll assume the user has left the file
                        // inadvertently open.
                        continue;
                    }
                }

                if (removeList.Count > 0)
                {
                    lock (_lock)
                    {
                        foreach (TemporaryFileInfo tfi in removeList)
                        {
                            _TemporaryFiles.Remove(tfi);
                        }

                        // The empty check is made under the lock, so a file added meanwhile either
                        // keeps this loop alive or starts a new thread.
                        if (_TemporaryFiles.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        static object _lock = new object();

        #endregion Temporary File Deletion
	}
}
