/*
 * Receives a print job's data through a named pipe and keeps track of it. Command-line arguments,
 * which CreateCommandLineArgs builds from MONITOR_* environment variables, name the printer, the
 * document, the user, the pipe and the launching application's event. ProcessConsoleInput creates
 * a Document. When a pipe is given, it registers the Document in the static list and starts a
 * worker thread. That thread copies the pipe's bytes into a .ps file under the common application
 * data folder, starts PDF processing when data arrived, and then sets the launching application's
 * named event and the document's CompletedEvent, which the PDF thread waits on. RemoveDocument
 * takes documents out of the list and disposes them, which deletes their .ps files.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;

using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;
using System.Text;
using LANNERIX.Client.Common;


namespace LANNERIX.Client.PIC.Business
{
    public class Document : IDisposable
    {
        #region Members
        /// <summary>
        /// A GUID in the hyphenated "D" form. GetDocument and RemoveDocument find documents by
        /// comparing this key as an exact, case-sensitive string.
        /// </summary>
        private string _DocumentKey = Guid.NewGuid().ToString("D");
        /// <summary>
        /// Starts unset. ProcessConsoleInput sets it at once when there is no pipe; otherwise the
        /// worker's finally block sets it, so it is set whether reading succeeds, finds no data or
        /// throws. Because it is manual-reset, it stays set for every later waiter, including the
        /// PDF thread.
        /// </summary>
        private ManualResetEvent _CompletedEvent = new ManualResetEvent(false);

        private string _PrinterName = string.Empty;
        private string _DocumentName = string.Empty;
        private string _Username = string.Empty;
        /// <summary>
        /// Holds the enum's default value until the worker sets Processing. The worker thread
        /// writes it and other threads read it without a lock.
        /// </summary>
        private DocumentStatus _DocumentStatus;
        private string _LastError = string.Empty;
        /// <summary>
        /// The number of bytes written to the .ps file. It stays 0 when the pipe cannot be opened
        /// or sends nothing, and 0 is what makes the worker mark the document Missing.
        /// </summary>
        private int _PostscriptContentLength;
        /// <summary>
        /// Stays empty until the worker picks a file name. Dispose deletes whatever file it names.
        /// </summary>
        private string _PostscriptPathname = string.Empty;
        /// <summary>
        /// ProcessDocumentThread runs against this instance and receives this document as its
        /// argument.
        /// </summary>
        private PDF _PDF = new PDF();
        #endregion

        #region Public Properties

        public string DocumentKey
        {
            get
            {
                return _DocumentKey;
            }
        }

        public ManualResetEvent CompletedEvent
        {
            get
            {
                return _CompletedEvent;
            }
        }

        public string PrinterName
        {
            get
            {
                return _PrinterName;
            }
        }

        public string DocumentName
        {
            get
            {
                return _DocumentName;
            }
        }

        public string Username
        {
            get
            {
                return _Username;
            }
        }

        public DocumentStatus DocumentStatus
        {
            get
            {
                return _DocumentStatus;
            }
        }

        public string LastError
        {
            get
            {
                return _LastError;
            }
        }

        public int PostscriptContentLength
        {
            get
            {
                return _PostscriptContentLength;
            }
        }

        public string PostscriptPathname
        {
            get
            {
                return _PostscriptPathname;
            }
        }

        public PDF PDF
        {
            get
            {
                return _PDF;
            }
        }

        #endregion

        #region Document List

        /// <summary>
        /// Shared by all threads. Every access locks on the list object itself.
        /// </summary>
        private static List<Document> _Documents = new List<Document>();

        public static int DocumentCount
        {
            get
            {
                lock (_Documents)
                {
                    return _Documents.Count;
                }
            }
        }
        /// <summary>
        /// Searches the list in order and returns the first document whose key matches. It returns
        /// null when no document has the key, including after RemoveDocument.
        /// </summary>
        public static Document GetDocument(string sDocumentKey)
        {
            lock (_Documents)
            {
                foreach (Document doc in _Documents)
                {
                    if (doc._DocumentKey == sDocumentKey)
                    {
                        return doc;
                    }
                }
            }

            return null;
        }

        public static void RemoveAll()
        {
            lock (_Documents)
            {
                // The keys are copied with ConvertAll first, so the list is not changed while it
                // is being enumerated. RemoveDocument takes the same lock again, which Monitor
                // allows on the same thread.
                RemoveDocument(_Documents.ConvertAll<string>(delegate(Document o) { return o.DocumentKey; }));
            }
        }

        public static void RemoveDocument(IEnumerable<string> lDocumentKeys)
        {
            foreach (string sDocumentKey in lDocumentKeys)
            {
                RemoveDocument(sDocumentKey);
            }
        }

        public static void RemoveDocument(string sDocumentKey)
        {
            lock (_Documents)
            {
                // FindAll captures the matching documents before RemoveAll drops them, so they can
                // still be disposed. Disposal, and the file deletion it does, happens while the
                // lock is held. An unknown key removes and disposes nothing.
                List<Document> lDocs = _Documents.FindAll(delegate(Document o) { return o.DocumentKey == sDocumentKey; });
                _Documents.RemoveAll(delegate(Document o) { return o._DocumentKey == sDocumentKey; });

                foreach (Document doc in lDocs)
                {
                    doc.Dispose();
                }
            }
        }

        public static List<Document> GetDocumentList()
        {
            lock(_Documents)
            {
                // Returns a copy of the list, so callers can enumerate it while other threads add
                // or remove documents. The Document objects in it are the same ones held by the
                // list.
                return new List<Document>(_Documents);
            }
        }
        #endregion

        #region Private Classes

        /// <summary>
        /// Bundles the pipe name and the launching key into the single object that Thread.Start can
        /// pass to ProcessConsoleInputThread.
        /// </summary>
        private class LaunchingApplicationInfo
        {
            private string _PipeName;
            private string _LaunchingApplicationKey;

            public string PipeName
            {
                get { return _PipeName; }
            }

            public string LaunchingApplicationKey
            {
                get { return _LaunchingApplicationKey; }
            }

            public LaunchingApplicationInfo(string sPipeName, string sLaunchingApplicationKey)
            {
                _PipeName = sPipeName;
                _LaunchingApplicationKey = sLaunchingApplicationKey;
            }
        }

        private class API
        {
            public const uint GENERIC_READ = 0x80000000;
            public const uint OPEN_EXISTING = 3;

            /// <summary>
            /// Opens the client end of an existing named pipe for reading, with share mode 0.
            /// OPEN_EXISTING makes the call fail if the pipe does not exist, instead of creating
            /// anything.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern SafeFileHandle CreateFile(string pipeName, 
                uint dwDesiredAccess, 
                uint dwShareMode, 
                IntPtr lpSecurityAttributes, 
                uint dwCreationDisposition,
                uint dwFlagsAndAttributes,
                IntPtr hTemplate);

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// ProcessCommandLineArgs matches these keys case-insensitively, with "=" appended.
        /// </summary>
        private const string ksCommandLinePrinter = "printer";
        private const string ksCommandLineDocument = "doc";
        private const string ksCommandLineUser = "user";
        private const string ksCommandLinePipe = "pipe";
        private const string ksCommandLineLaunchingApplicationKey = "launch";

        /// <summary>
        /// Copies this process's own arguments, with the executable path first, and appends one
        /// key=value entry for each MONITOR_* variable plus one for the launching key. An unset
        /// variable becomes an empty value, e.g. "pipe=", which ProcessCommandLineArgs reads back
        /// as an empty pipe name. Because these entries come last, they override any arguments with
        /// the same keys that were already on the command line.
        /// </summary>
        public static string[] CreateCommandLineArgs(string sLaunchingApplicationKey)
        {
            string sPrinterName = Environment.GetEnvironmentVariable("MONITOR_PRINTER");
            string sDocumentName = Environment.GetEnvironmentVariable("MONITOR_DOCNAME");
            string sUsername = Environment.GetEnvironmentVariable("MONITOR_USER");
            string sPipeName = Environment.GetEnvironmentVariable("MONITOR_PIPENAME");

            List<string> lCommandLine = new List<string>(Environment.GetCommandLineArgs());
            lCommandLine.AddRange(new string[] 
            {
                string.Format("{0}={1}", ksCommandLinePrinter, sPrinterName),
                string.Format("{0}={1}", ksCommandLineDocument, sDocumentName),
                string.Format("{0}={1}", ksCommandLineUser, sUsername),
                string.Format("{0}={1}", ksCommandLinePipe, sPipeName),
                string.Format("{0}={1}", ksCommandLineLaunchingApplicationKey, sLaunchingApplicationKey),
            });

            return lCommandLine.ToArray();
        }

        /// <summary>
        /// Each output starts empty and is overwritten by every matching argument, so the last
        /// occurrence wins. Arguments that match no key, such as the executable path, are ignored.
        /// The value is everything after the first "=", e.g. "DOC=a=b.txt" gives the document name
        /// "a=b.txt".
        /// </summary>
        public static void ProcessCommandLineArgs(IEnumerable<string> sCommandLineArgs, out string sPrinterName, out string sDocumentName, out string sUsername, out string sPipeName, out string sLaunchingApplicationKey)
        {
            sPrinterName = string.Empty;
            sDocumentName = string.Empty;
            sUsername = string.Empty;
            sPipeName = string.Empty;
            sLaunchingApplicationKey = string.Empty;

            foreach (string sCommandLineArg in sCommandLineArgs)
            {
                if (sCommandLineArg.StartsWith(string.Format("{0}=", ksCommandLinePrinter), StringComparison.OrdinalIgnoreCase))
                {
                    sPrinterName = sCommandLineArg.Substring(ksCommandLinePrinter.Length + 1);
                }
                else if (sCommandLineArg.StartsWith(string.Format("{0}=", ksCommandLineDocument), StringComparison.OrdinalIgnoreCase))
                {
                    sDocumentName = sCommandLineArg.Substring(ksCommandLineDocument.Length + 1);
                }
                else if (sCommandLineArg.StartsWith(string.Format("{0}=", ksCommandLineUser), StringComparison.OrdinalIgnoreCase))
                {
                    sUsername = sCommandLineArg.Substring(ksCommandLineUser.Length + 1);
                }
                else if (sCommandLineArg.StartsWith(string.Format("{0}=", ksCommandLinePipe), StringComparison.OrdinalIgnoreCase))
                {
                    sPipeName = sCommandLineArg.Substring(ksCommandLinePipe.Length + 1);
                }
                else if (sCommandLineArg.StartsWith(string.Format("{0}=", ksCommandLineLaunchingApplicationKey), StringComparison.OrdinalIgnoreCase))
                {
                    sLaunchingApplicationKey = sCommandLineArg.Substring(ksCommandLineLaunchingApplicationKey.Length + 1);
                }
            }
        }

        /// <summary>
        /// Without a pipe name the document is never queued: it is returned already marked Missing
        /// with its event set, so waiters do not block, and the launching application's event is
        /// set at once, as there is no print job to read first. On an exception null is returned.
        /// </summary>
        public static Document ProcessConsoleInput(IEnumerable<string> sCommandLineArgs)
        {
            try
            {
                Document doc = new Document();
                // The out parameters write straight into the new document's private fields. The
                // pipe name and the launching key stay local and reach the worker through
                // LaunchingApplicationInfo.
                ProcessCommandLineArgs(sCommandLineArgs, out doc._PrinterName, out doc._DocumentName, out doc._Username, out string sPipeName, out string sLaunchingApplicationKey);

                if (string.IsNullOrEmpty(sPipeName))
                {
                    doc._DocumentStatus = DocumentStatus.Missing;
                    doc._CompletedEvent.Set();
                    if (!string.IsNullOrEmpty(sLaunchingApplicationKey))
                    {
                        using (EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset, sLaunchingApplicationKey))
                        {
                            handle.Set();
                        }
                    }
                }
                else
                {
                    // Add the new document to the queue, 
                    lock (_Documents)
                    {
                        // The document is added before the worker starts, so GetDocument can find
                        // it while its data is still arriving.
                        _Documents.Add(doc);
                    }

                    // Launch a "working" thread to retrieve the PS data, and then convert to PDF and extract text.
                    LaunchingApplicationInfo LaunchingAppInfo = new LaunchingApplicationInfo(sPipeName, sLaunchingApplicationKey);
                    Thread docThread = new Thread(doc.ProcessConsoleInputThread);
                    // ProcessConsoleInput returns without waiting, so callers wait on
                    // CompletedEvent to learn when the data is in. A new Thread is a foreground
                    // thread by default, so it keeps the process alive until it finishes.
                    docThread.Start(LaunchingAppInfo);
                }

                return doc;
            }
            catch(Exception e)
            {
                // Any exception is logged and reported to the caller as null.
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("ProcessConsoleInput Error: {0}", e.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Runs on the worker thread and receives a LaunchingApplicationInfo. Timings collected in
        /// sbLog are logged as one Information entry.
        /// </summary>
        protected void ProcessConsoleInputThread(object o)
        {
            DateTime TopTime = DateTime.Now;

            StringBuilder sbLog = new StringBuilder();
            LaunchingApplicationInfo LaunchingAppInfo = o as LaunchingApplicationInfo;
            try
            {
                _DocumentStatus = DocumentStatus.Processing;
                sbLog.AppendFormat("Document.ProcessConsoleInputThread\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

                if (!string.IsNullOrEmpty(LaunchingAppInfo.PipeName))
                {
                    // Retrieve the postscript data from the print monitor via the named pipe.
                    using (SafeFileHandle file = API.CreateFile(string.Format(@"\\.\pipe\{0}", LaunchingAppInfo.PipeName), API.GENERIC_READ, 0, IntPtr.Zero, API.OPEN_EXISTING, 0, IntPtr.Zero))
                    {
                        // An invalid handle means the pipe could not be opened. This is logged as
                        // Critical, and because the length stays 0, the document ends as Missing.
                        if (file.IsInvalid)
                        {
                            ErrorLog.AddError(ErrorSeverity.Critical, string.Format("The printed data was not read correctly from the print monitor ({0})", LaunchingAppInfo.PipeName));
                        }
                        else
                        {
                            sbLog.AppendFormat("\tOpened pipe: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(TopTime).TotalMilliseconds);
                            // The FileStream reads through the pipe handle. The copy loop below
                            // ends when Read returns 0 bytes.
                            using (FileStream stream = new FileStream(file, FileAccess.Read))
                            {
                                string sFolder = Application.CommonAppDataPath;
                                // A new GUID file name for each document keeps documents that run
                                // at the same time from writing to the same file.
                                string sFile = string.Format("{0}.ps", Guid.NewGuid().ToString("D"));
                                string sPostscriptPath = Path.Combine(sFolder, sFile);
                                // Recorded before writing, so Dispose also deletes a partial file.
                                _PostscriptPathname = sPostscriptPath;

                                // Save the contents of the named pipe into a temporary postscript file.
                                const int iBufferSize = 64000;
                                // FileShare.None keeps other readers out while the copy runs. The
                                // same 64000-byte size is used for the stream buffer and the read
                                // buffer.
                                using (FileStream writeStream = new FileStream(sPostscriptPath, FileMode.Create, FileAccess.Write, FileShare.None, iBufferSize))
                                {
                                    byte[] rgbReadBuffer = new byte[iBufferSize];
                                    int iBytesRead = stream.Read(rgbReadBuffer, 0, rgbReadBuffer.Length);
                                    while (iBytesRead != 0)
                                    {
                                        writeStream.Write(rgbReadBuffer, 0, iBytesRead);
                                        iBytesRead = stream.Read(rgbReadBuffer, 0, rgbReadBuffer.Length);
                                    }

                                    // Taken from the written file's length, e.g. reads of 64000,
                                    // 64000 and 22000 bytes give 150000, then cast to int.
                                    _PostscriptContentLength = (int)writeStream.Length;
                                }
                            }

                            sbLog.AppendFormat("\tAfter receiving data from pipe (size = {1}): {0:h:mm:ss.fffff} ({2})", DateTime.Now, _PostscriptContentLength, DateTime.Now.Subtract(TopTime).TotalMilliseconds);
                        }
                    }
                }

                ErrorLog.AddError(ErrorSeverity.Information, sbLog.ToString());

                // Indicate whether or not we were able to retrieve data from the print monitor.
                _DocumentStatus = (_PostscriptContentLength == 0 ? DocumentStatus.Missing : DocumentStatus.Completed);
                // PDF processing starts only for Completed documents. It is started before
                // CompletedEvent is set in the finally block, which is why the PDF thread waits on
                // that event before using the file.
                if (_DocumentStatus == DocumentStatus.Completed)
                {
                    PDF.ProcessDocument(this);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from starting PDF processing, marks the document as
                // Error. The partial timing log is written first, so the log shows how far
                // processing got.
                _LastError = e.ToString();
                _DocumentStatus = DocumentStatus.Error;
                if (sbLog.Length > 0)
                {
                    ErrorLog.AddError(ErrorSeverity.Information, sbLog.ToString());
                }
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("Document.ProcessConsoleInputThread Error: {0}", e.ToString()));
            }
            finally
            {
                // The launching application's event is signalled even after an error, so whoever
                // waits on that name is released in every outcome. Constructing the event by name
                // opens it, or creates it if it does not exist yet.
                if (!string.IsNullOrEmpty(LaunchingAppInfo.LaunchingApplicationKey))
                {
                    // If a launching application key was given, then signal the event (so that the launching application can close).
                    using (EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset, LaunchingAppInfo.LaunchingApplicationKey))
                    {
                        handle.Set();
                    }
                }
                // Set last, after the status has its final value, so waiters see Missing,
                // Completed or Error rather than Processing.
                _CompletedEvent.Set();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Deletes the .ps file unless the SaveCopyOfPS setting keeps it. The path is cleared after
        /// deletion, so a second call does nothing. Errors are logged rather than thrown, so
        /// RemoveDocument can go on disposing the other documents.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (!Properties.Settings.Default.SaveCopyOfPS && !string.IsNullOrEmpty(_PostscriptPathname) && File.Exists(_PostscriptPathname))
                {
                    File.Delete(_PostscriptPathname);
                    _PostscriptPathname = string.Empty;
                }
            }
            catch (Exception e)
            {
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while deleting the postscript file for this document ({0}): {1}", _PostscriptPathname, e.ToString()));
            }
        }

        #endregion
    }
}
