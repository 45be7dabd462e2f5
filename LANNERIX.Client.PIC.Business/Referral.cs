/*
 * Runs referral extraction for a printed document on a worker thread and records the outcome on
 * the Referral instance held by that document's PDF. ProcessPDF packs the document and practice
 * key and starts ProcessPDFThread on doc.PDF.Referral, not on a new object. The thread waits for
 * the document and PDF completion events, compresses the PDF bytes, hands them and the extracted
 * text to ParsedTextData.ProcessParsedText, and maps the result to a ReferralStatus.
 * CompletedEvent is set on every exit path, so callers should wait on it before reading the
 * status, error, extraction code or submit flag.
 */
using System;
using System.Threading;
using System.Text;

using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Data;

namespace LANNERIX.Client.PIC.Business
{
    public class Referral
    {

        #region Events, Properties and Fields

        /// <summary>
        /// Starts unsignaled and is set only in ProcessPDFThread's finally block, which also runs
        /// on early returns and failures; no code here resets it, so one instance reports a single
        /// run.
        /// </summary>
        private ManualResetEvent _CompletedEvent = new ManualResetEvent(false);
        public ManualResetEvent CompletedEvent { get { return _CompletedEvent; } }

        /// <summary>
        /// Written by the worker thread; until CompletedEvent is set it may still read Processing
        /// or the type's default value.
        /// </summary>
        private ReferralStatus _ReferralStatus;
        public ReferralStatus ReferralStatus { get { return _ReferralStatus; } }

        private string _LastError = string.Empty;
        public string LastError { get { return _LastError; } }

        string _ExtractionCode;
        public string ExtractionCode { get { return _ExtractionCode; } }

        bool _CanSubmitReferral;
        public bool CanSubmitReferral { get { return _CanSubmitReferral; } }

        #endregion Events, Properties and Fields

        #region Private Data Structures

        /// <summary>
        /// Carries the two arguments across Thread.Start, which accepts only a single object.
        /// </summary>
        private class ProcessPDFThreadInfo
        {
            Document _Document;
            public Document Document { get { return _Document; } }

            string _PracticeKey;
            public string PracticeKey { get { return _PracticeKey; } }

            public ProcessPDFThreadInfo(Document doc, string sPracticeKey)
            {
                _Document = doc;
                _PracticeKey = sPracticeKey;
            }
        }

        #endregion Private Data Structures

        #region Public Methods

        public static void ProcessPDF(Document doc, string sPracticeKey)
        {
            ProcessPDFThreadInfo ppi = new ProcessPDFThreadInfo(doc, sPracticeKey);
            // The thread runs on the Referral owned by doc.PDF, so its results land where code
            // holding the document can read them.
            Thread t = new Thread(doc.PDF.Referral.ProcessPDFThread);
            t.Start(ppi);
        }

        #endregion Public Methods

        #region Private Methods

        protected void ProcessPDFThread(Object o)
        {
            DateTime start = DateTime.Now;

            try
            {
                // Cast the polymorphic ProcessPDFThreadInfo so we can extract
                // the information we need from it.
                ProcessPDFThreadInfo ppi = o as ProcessPDFThreadInfo;
                // A wrong argument type ends the run without touching the status; the finally
                // block still signals CompletedEvent.
                if (ppi == null)
                {
                    return;
                }

                // Retrieve the pertinant information from the ProcessPDFThreadInfo.
                Document doc = ppi.Document;
                string sPracticeKey = ppi.PracticeKey;

                _ReferralStatus = ReferralStatus.Processing;

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Referral.ProcessPDFThread\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

                // Without a valid practice key there's nothing we can do here.
                if (String.IsNullOrEmpty(sPracticeKey))
                {
                    // Missing marks an absent key; the return still passes through finally, so
                    // waiters are released.
                    _ReferralStatus = ReferralStatus.Missing;
                    return;
                }

                PDF pdf = doc.PDF;

                // Wait for both the document and its PDF to be ready.
                ManualResetEvent[] amreWait = { doc.CompletedEvent, pdf.CompletedEvent };
                // WaitAll has no timeout here, so the thread stays blocked until both events are
                // set.
                WaitHandle.WaitAll(amreWait);

                sb.AppendFormat("\tPDF text is ready (size = {1}): {0:h:mm:ss.fffff} ({2})\r\n", DateTime.Now, pdf.TextContent.Length, DateTime.Now.Subtract(start).TotalMilliseconds);

                sb.AppendFormat("\tBefore parsing text {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                // An empty PDF is passed on as null rather than as a compressed empty stream.
                byte[] rgbCompressedPdf = null;
                if (pdf.PDFContent.Length != 0)
                {
                    rgbCompressedPdf = PS.CompressData(pdf.PDFContent);
                }

                ParsedTextData parsedTextData = ParsedTextData.ProcessParsedText(
                    sPracticeKey,
                    doc.DocumentName,
                    doc.Username,
                    rgbCompressedPdf,
                    pdf.TextContent);

                sb.AppendFormat("\tAfter parsing text {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                // A null result counts as a parse failure, and the extraction code and submit flag
                // keep their previous values.
                if (parsedTextData == null)
                {
                    _LastError = "Could not parse referral from text";
                    _ReferralStatus = ReferralStatus.Error;
                }
                else
                {
                    _ExtractionCode = parsedTextData.ExtractionCode;
                    _CanSubmitReferral = parsedTextData.CanSubmitReferral;

                    // A MethodStatus other than Ok is an error even when the parse returned data;
                    // otherwise CanCreateReferral picks between the two completed states.
                    if (parsedTextData.MethodStatus != Data.WS_PIC.MethodStatus.Ok)
                    {
                        _ReferralStatus = ReferralStatus.Error;
                    }
                    else if (parsedTextData.CanCreateReferral)
                    {
                        _ReferralStatus = ReferralStatus.CompletedWithInfo;
                    }
                    else
                    {
                        _ReferralStatus = ReferralStatus.CompletedWithoutInfo;
                    }
                }

                // The timing log is written only when the run reaches this point; early returns
                // and exceptions skip it.
                sb.AppendFormat("\tEnd {0:h:mm:ss.fffff} ({1})", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);
                ErrorLog.AddError(ErrorSeverity.Low, sb.ToString());
            }
            catch (Exception ex)
            {
                // Any failure, including one from the wait or the compression, becomes Error with
                // the full exception text kept in LastError.
                _LastError = ex.ToString();
                _ReferralStatus = ReferralStatus.Error;
                ErrorLog.AddError(ErrorSeverity.Exception, String.Format("Referral.ProcessPDFThread Error: {0}", ex.ToString()));
            }
            finally
            {
                _CompletedEvent.Set();
            }
        }

        #endregion Private Methods
    }
}
