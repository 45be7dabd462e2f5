using System.Xml.Serialization;
using System.IO;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.Client.PIC.Data
{
    /// <summary>
    /// Client-side wrapper that keeps the PDF bytes uncompressed. Compression only happens when
    /// converting to the web service type.
    /// </summary>
    public class PDFContent
    {
        private byte[] _FileContent;
        private string _ExtractionCode;

        /// <summary>
        /// Returns the binary file content
        /// </summary>
        public byte[] FileContent { get { return _FileContent; } }

        /// <summary>
        /// Returns the associated extraction code
        /// </summary>
        public string ExtractionCode { get { return _ExtractionCode; } }

        /// <summary>
        /// Returns this instance of PDFContent as usable by the webservices
        /// </summary>
        /// <returns></returns>
        internal LANNERIX.Client.PIC.Data.WS_PIC.PDFContent ConvertPDFContent()
        {
            LANNERIX.Client.PIC.Data.WS_PIC.PDFContent pdfcontent = new LANNERIX.Client.PIC.Data.WS_PIC.PDFContent();
            pdfcontent.ExtractionCode = _ExtractionCode;
            // A new compressed copy is made on every call, so _FileContent stays uncompressed and
            // repeated calls compress it again.
            pdfcontent.CompressedContent = Compression.CompressData(_FileContent);
            return pdfcontent;
        }

        /// <summary>
        /// Returns the URL-encoded XML representing this instance.
        /// </summary>
        /// <returns></returns>
        public string GetActionInfo()
        {
            LANNERIX.Client.PIC.Data.WS_PIC.PDFContent content = ConvertPDFContent();
            string sDefaultNamespace = Constants.DefaultXmlNamespace;
            // The namespace comes from the service binding, so the XML matches what the service
            // reads. It is empty if the binding attribute is missing.
            XmlSerializer serializer = new XmlSerializer(typeof(LANNERIX.Client.PIC.Data.WS_PIC.PDFContent), sDefaultNamespace);
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, content);
                // URL-encoded so the XML travels as a single string. Readers must URL-decode
                // before deserializing.
                return System.Web.HttpUtility.UrlEncode(textWriter.ToString());
            }
        }

        internal PDFContent(byte[] rgbFileContent, string sExtractionCode)
        {
            _FileContent = rgbFileContent;
            _ExtractionCode = sExtractionCode;
        }

        /// <summary>
        /// Static method that creates and returns an instance of PDFContent
        /// </summary>
        /// <param name="rgbFileContent"></param>
        /// <param name="sExtractionCode"></param>
        /// <returns></returns>
        public static PDFContent CreateNew(byte[] rgbFileContent, string sExtractionCode)
        {
            return new PDFContent(rgbFileContent, sExtractionCode);
        }
    }
}
