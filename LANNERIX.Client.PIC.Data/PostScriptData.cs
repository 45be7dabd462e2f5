using System;
using System.Text;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.Client.PIC.Data
{
    public class PostScriptData
    {
        private MethodStatus _MethodStatus;
        private byte[] _PdfContent;
        private string _TextContent;
        private string _ExtractionCode;

        /// <summary>
        /// Returns the MethodStatus of the PostScript data
        /// </summary>
        public MethodStatus MethodStatus { get { return _MethodStatus; } }

        /// <summary>
        /// Returns the binary file content of the PDF
        /// </summary>
        public byte[] PdfContent { get { return _PdfContent; } }

        /// <summary>
        /// Returns the UTF-8 encoded text content of the PDF
        /// </summary>
        public string TextContent { get { return _TextContent; } }

        /// <summary>
        /// Returns the extraction code of the PDF (only necessary 
        /// if the file content is too big)
        /// </summary>
        public string ExtractionCode { get { return _ExtractionCode; } }

        internal PostScriptData(PostScriptResponse psr)
        {
            // The service returns the PDF compressed, so it is uncompressed here and PdfContent
            // always holds raw PDF bytes. A null PDFContent in the response throws, which
            // ProcessPostScript turns into a null result.
            Init(psr.MethodStatus, Compression.UncompressData(psr.PDFContent.CompressedContent), psr.TextContent, psr.PDFContent.ExtractionCode);
        }

        internal PostScriptData(MethodStatus ms, byte[] rgbPdfContent, string sTextContent, string sExtractionCode)
        {
            Init(ms, rgbPdfContent, sTextContent, sExtractionCode);
        }

        internal void Init(MethodStatus ms, byte[] rgbPdfContent, string sTextContent, string sExtractionCode)
        {
            _MethodStatus = ms;
            _PdfContent = rgbPdfContent;
            _TextContent = sTextContent;
            _ExtractionCode = sExtractionCode;
        }

        /// <summary>
        /// Processes raw PostScript and returns a corresponding PDF and TextContent
        /// </summary>
        /// <param name="sPracticeKey"></param>
        /// <param name="sDocumentName"></param>
        /// <param name="sUsername"></param>
        /// <param name="sConsoleInput"></param>
        /// <returns></returns>
        public static PostScriptData ProcessPostScript(string sPracticeKey, string sDocumentName, string sUsername, string sConsoleInput)
        {
            try
            {
                // The console input is UTF-8 encoded and then compressed, which is the form the
                // CompressedPostScriptData parameter expects.
                byte[] rgbPostScript = Common.Compression.CompressData(Encoding.UTF8.GetBytes(sConsoleInput));
                Service svc = new Service();
                // Timeout is in milliseconds: 5 * 60 * 1000 = 300000, five minutes, to allow for
                // slow PostScript conversion.
                svc.Timeout = 5 * 60 * 1000;
                PostScriptResponse psr = svc.ProcessPostScript(sPracticeKey, sDocumentName, sUsername, rgbPostScript);
                return new PostScriptData(psr);
            }
            catch (Exception ex)
            {
                // Any failure, including a SOAP fault or timeout, is logged as severe and yields
                // null, so callers must check the result for null.
                ErrorLog.AddError(ErrorSeverity.Severe, String.Format("The following error occurred while processing the PostScript data: {0}", ex.ToString()));
                return null;
            }
        }
    }
}
