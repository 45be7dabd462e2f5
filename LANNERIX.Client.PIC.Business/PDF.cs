/*
 * Turns a captured Document's PostScript file into in-memory PDF bytes, a page count and extracted
 * text, then passes the document on to Referral.ProcessPDF. ProcessDocument starts a thread on the
 * document's own PDF instance. That thread waits for the Document's CompletedEvent, uses the PS
 * methods to write a .pdf and a .txt beside the .ps file, reads them back, and deletes them unless
 * the settings keep copies. Results are published by setting this object's CompletedEvent, which
 * happens on every path once the thread has started. CombinePDFs merges finished PDFs into one
 * byte array with iTextSharp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Ionic.Zip;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.Business
{
    public class PDF
    {
        /// <summary>
        /// Set by ProcessDocumentThread: the print job name turned into a file name ending in .pdf,
        /// or empty when the job had no name.
        /// </summary>
        private string _DocumentName = string.Empty;

        /// <summary>
        /// Only ProcessDocumentThread's finally block sets it. It therefore stays unset for a
        /// document whose PDF processing never starts, such as one whose PostScript data was
        /// missing.
        /// </summary>
        private ManualResetEvent _CompletedEvent = new ManualResetEvent(false);
        private PDFStatus _PDFStatus;
        private string _LastError = string.Empty;
        /// <summary>
        /// Starts as an empty array, so PDFContent and CombinePDFs never see null. It is replaced
        /// only when the whole PDF file has been read.
        /// </summary>
        private byte[] _PDFContent = new byte[0];
        private int _PageCount = 0;
        private string _TextContent = string.Empty;
        private Referral _Referral = new Referral();

        #region Public Methods

        public string DocumentName
        {
            get
            {
                return _DocumentName;
            }
        }

        public ManualResetEvent CompletedEvent
        {
            get
            {
                return _CompletedEvent;
            }
        }

        public PDFStatus PDFStatus
        {
            get
            {
                return _PDFStatus;
            }
        }

        public string LastError
        {
            get
            {
                return _LastError;
            }
        }

        public byte[] PDFContent
        {
            get
            {
                return _PDFContent;
            }
        }

        public string TextContent
        {
            get
            {
                return _TextContent;
            }
        }

        public Referral Referral
        {
            get
            {
                return _Referral;
            }
        }

        public int PageCount
        {
            get
            {
                return _PageCount;
            }
        }

        public static string GhostscriptFolder
        {
            get
            {
                // A relative GhostscriptFolder setting is resolved against the application folder
                // and normalised, e.g. "..\gs" with startup folder "C:\App\bin" gives "C:\App\gs".
                // An absolute setting is used as it is.
                return Path.GetFullPath(Path.Combine(Application.StartupPath, Properties.Settings.Default.GhostscriptFolder));
            }
        }

        public static string PdfToTextFolder
        {
            get
            {
                return Path.GetFullPath(Path.Combine(Application.StartupPath, Properties.Settings.Default.PdfToTextFolder));
            }
        }

        public static void ProcessDocument(Document doc)
        {
            // Launch a "working" thread to convert PS data to PDF and extract text.
            Thread docThread = new Thread(doc.PDF.ProcessDocumentThread);
            // Returns at once. The new thread runs ProcessDocumentThread on doc.PDF, so the
            // results land in the document's own PDF object. It is a foreground thread by default.
            docThread.Start(doc);
        }

        /// <summary>
        /// An empty list gives an empty array, not a PDF document. A single item returns that
        /// object's own content array, not a copy.
        /// </summary>
        public static byte[] CombinePDFs(List<PDF> lPDF)
        {
            // Return an empty PDF, no PDF object were passed in.
            if (lPDF.Count == 0)
            {
                return new byte[0];
            }

            // Return the PDF content of the item, if there's only 1 PDF object.
            if (lPDF.Count == 1)
            {
                return lPDF[0].PDFContent;
            }

            PdfReader reader = null;
            PdfCopy copy = null;
            iTextSharp.text.Document document = null;

            using (MemoryStream msOut = new MemoryStream())
            {
                try
                {
                    document = new iTextSharp.text.Document();
                    // PdfCopy writes the merged file into msOut as pages are added.
                    copy = new PdfCopy(document, msOut);
                    document.Open();

                    foreach (PDF pdf in lPDF)
                    {
                        try
                        {
                            // Pages are copied document by document, in list order. An item with
                            // empty or unreadable content makes PdfReader throw, and the exception
                            // leaves CombinePDFs after the document has been closed.
                            reader = new PdfReader(pdf._PDFContent);
                            int NumberOfPages = reader.NumberOfPages;
                            for (int iPage = 1; iPage <= NumberOfPages; iPage++)
                            {
                                // iTextSharp numbers pages from 1. The page size, including
                                // rotation, is set before NewPage, so each copied page keeps its
                                // own size, e.g. a landscape page that follows a portrait one.
                                document.SetPageSize(reader.GetPageSizeWithRotation(iPage));
                                document.NewPage();
                                PdfImportedPage page = copy.GetImportedPage(reader, iPage);
                                copy.AddPage(page);
                            }
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                // FreeReader makes the copy release what it took from this reader
                                // before the reader is closed.
                                copy.FreeReader(reader);
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                }
                finally
                {
                    if (document != null)
                    {
                        document.Close();
                    }
                }

                // Read after document.Close has finished the PDF. MemoryStream.ToArray works even
                // if the writer has closed the stream.
                return msOut.ToArray();
            }
        }

        /// <summary>
        /// Runs on the thread started by ProcessDocument. Any exception sets the status to Error,
        /// and CompletedEvent is set in every case, including the early returns.
        /// </summary>
        protected void ProcessDocumentThread(object o)
        {
            StringBuilder sbLog = new StringBuilder();
            DateTime TopTime = DateTime.Now;

            try
            {
                Document doc = o as Document;
                if (doc == null)
                {
                    // A non-Document argument ends the thread without changing the status.
                    return;
                }

                // Processing is set before the wait, so readers see it while the PostScript is
                // still being received.
                _PDFStatus = PDFStatus.Processing;
                sbLog.AppendFormat("PDF.ProcessDocumentThread\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

                // Wait until the postscript data is available.
                doc.CompletedEvent.WaitOne();
                sbLog.AppendFormat("\tDocument data is ready (size = {1}): {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, doc.PostscriptContentLength, DateTime.Now.Subtract(TopTime).TotalMilliseconds);

                // If there is no document postscript data, then there's nothing we can do.
                if (doc.PostscriptContentLength == 0)
                {
                    // Only the byte count is checked here; the Document's own status is not read.
                    _PDFStatus = PDFStatus.Missing;
                    return;
                }

                // Clean up the document name (for example, Microsoft Office Word uses paths in their document names).
                if (string.IsNullOrEmpty(doc.DocumentName))
                {
                    _DocumentName = string.Empty;
                }
                else
                {
                    _DocumentName = doc.DocumentName;
                    foreach (char c in Path.GetInvalidPathChars())
                    {
                        string sChar = c.ToString();
                        if (_DocumentName.Contains(sChar))
                        {
                            _DocumentName = _DocumentName.Replace(sChar, string.Empty);
                        }
                    }

                    // GetFileNameWithoutExtension drops any folder and the last extension, e.g.
                    // "C:\Docs\Letter.docx" gives "Letter.pdf". The characters removed above are
                    // those that the platform rejects in paths.
                    _DocumentName = string.Format("{0}.pdf", Path.GetFileNameWithoutExtension(_DocumentName));
                }

                sbLog.AppendFormat("\tBefore generating PDF {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(TopTime).TotalMilliseconds);

                // Construct the names of the input and output files used by Ghostscript and pdftotext
                string sGhostscriptFolder = GhostscriptFolder;
                string sPdfToTextFolder = PdfToTextFolder;
                // The .pdf and .txt files share the .ps file's folder and GUID base name, e.g.
                // X.ps gives X.pdf and X.txt, so they do not clash with other documents' files.
                string sFolder = Path.GetDirectoryName(doc.PostscriptPathname);
                string sBaseFile = Path.GetFileNameWithoutExtension(doc.PostscriptPathname);
                string sPdfFile = string.Format("{0}.pdf", sBaseFile);
                string sTextFile = string.Format("{0}.txt", sBaseFile);
                string sPSPathname = doc.PostscriptPathname;
                string sPDFPathname = Path.Combine(sFolder, sPdfFile);
                string sTextPathname = Path.Combine(sFolder, sTextFile);

                // Convert from Postscript to PDF.
                try
                {
                    // Only the returned flag is used: true leads to reading the PDF, false marks
                    // the status Missing.
                    bool bCreatedPDF = PS.GeneratePdfFromPs(sGhostscriptFolder, sPSPathname, sPDFPathname);

                    sbLog.AppendFormat("\tAfter generating PDF (created = {1}): {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, bCreatedPDF, DateTime.Now.Subtract(TopTime).TotalMilliseconds);
                    if (bCreatedPDF)
                    {
                        // Read in the PDF data.
                        using (FileStream f = new FileStream(sPDFPathname, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            // The file is read in one call into an array of its full length. If
                            // Read returns fewer bytes, _PDFContent and _PageCount keep their
                            // previous values.
                            int length = (int)f.Length;
                            byte[] pdfcontent = new byte[length];
                            if (f.Read(pdfcontent, 0, length) == length)
                            {
                                _PDFContent = pdfcontent;

                                PdfReader pdfReader = null;
                                try
                                {
                                    pdfReader = new PdfReader(pdfcontent);
                                    // The reader is opened only to count pages, and it is closed
                                    // in finally even if counting throws.
                                    _PageCount = pdfReader.NumberOfPages;
                                }
                                finally
                                {
                                    if (pdfReader != null)
                                    {
                                        pdfReader.Close();
                                    }
                                }
                            }
                        }

                        sbLog.AppendFormat("\tAfter reading PDF (size = {1}): {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, _PDFContent.Length, DateTime.Now.Subtract(TopTime).TotalMilliseconds);

                        // Convert the PDF to text.
                        bool bCreated = PS.ParseTextFromPdf(sPdfToTextFolder, sPDFPathname, sTextPathname);
                        sbLog.AppendFormat("\tAfter generating text (created = {1}): {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, bCreated, DateTime.Now.Subtract(TopTime).TotalMilliseconds);

                        // When no text file is created, TextContent stays empty, but the PDF still
                        // counts as Completed.
                        if (bCreated)
                        {
                            // Get the document text from the temporary file.
                            string text;
                            using (StreamReader f = new StreamReader(sTextPathname))
                            {
                                text = f.ReadToEnd().Replace("\f", string.Empty);   // Remove any form feeds.
                            }

                            sbLog.AppendFormat("\tAfter reading text (size = {1}) {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, text.Length, DateTime.Now.Subtract(TopTime).TotalMilliseconds);
                            _TextContent = text;
                        }

                        // Completed is set before Referral.ProcessPDF, so an exception there
                        // changes the status to Error through the outer catch.
                        _PDFStatus = PDFStatus.Completed;

                        // Now try to parse any data that was found in the PDF.
                        Referral.ProcessPDF(doc, Settings.PracticeKey);
                    }
                    else
                    {
                        _PDFStatus = PDFStatus.Missing;
                    }
                }
                finally
                {
                    // This finally block runs before the outer catch, so the intermediate files
                    // are removed even when conversion or parsing throws. Deletion errors are
                    // ignored so that they cannot replace the outcome already recorded.
                    if (!Properties.Settings.Default.SaveCopyOfPDF)
                    {
                        try
                        {
                            if (File.Exists(sPDFPathname))
                            {
                                File.Delete(sPDFPathname);
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (!Properties.Settings.Default.SaveCopyOfText)
                    {
                        try
                        {
                            if (File.Exists(sTextPathname))
                            {
                                File.Delete(sTextPathname);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _LastError = e.ToString();
                _PDFStatus = PDFStatus.Error;
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("PDF.ProcessDocumentThread Error: {0}", e.ToString()));
            }
            finally
            {
                // Set after the status has its final value, so waiters never see Processing.
                _CompletedEvent.Set();
            }

            // Not reached on the early returns, so those paths log no timing entry.
            sbLog.AppendFormat("\tEnd {0:h:mm:ss.fffff} ({1})", DateTime.Now, DateTime.Now.Subtract(TopTime).TotalMilliseconds);
            ErrorLog.AddError(ErrorSeverity.Information, sbLog.ToString());
        }

        public bool OpenPDF()
        {
            // Hands the in-memory bytes and the "pdf" extension to TemporaryFile.ViewFile and
            // returns its result. Nothing is read from disk here.
            return TemporaryFile.ViewFile(_PDFContent, "pdf");
        }

        #endregion
    }
}
