using System;
using System.Xml.Serialization;
using System.IO;

namespace LANNERIX.Client.PIC.Data
{
    /// <summary>
    /// Client-side wrapper for a referral attachment. The bytes are kept uncompressed and are never
    /// compressed on conversion.
    /// </summary>
    public class ReferralFileContent
    {
        private string _DescriptiveName;
        private string _Filename;
        private byte[] _FileContent;
        private string _ContentType;
        private string _ExtractionCode;

        /// <summary>
        /// Returns the descriptive name of the file
        /// </summary>
        public string DescriptiveName { get { return _DescriptiveName; } }

        /// <summary>
        /// Returns the original file name
        /// </summary>
        public string Filename { get { return _Filename; } }

        /// <summary>
        /// Returns the binary file content
        /// </summary>
        public byte[] FileContent { get { return _FileContent; } }

        /// <summary>
        /// Returns the content type of the file
        /// </summary>
        public string ContentType { get { return _ContentType; } }

        /// <summary>
        /// Returns the associated extraction code (in the event of PDFs a 
        /// PDFContent is seperately available)
        /// </summary>
        public string ExtractionCode { get { return _ExtractionCode; } }

        /// <summary>
        /// Returns this instance of ReferralFileContent as usable by the webservices
        /// </summary>
        /// <returns></returns>
        internal LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent ConvertReferralFileContent()
        {
            LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent rfc = new LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent();
            rfc.DescriptiveName = _DescriptiveName;
            rfc.Filename = _Filename;
            rfc.ContentType = _ContentType;
            rfc.ExtractionCode = _ExtractionCode;
            // With an extraction code present, the file bytes are left out and the code stands for
            // the content. This keeps large files out of the payload.
            if (String.IsNullOrEmpty(_ExtractionCode))
            {
                // A null or empty code sends FileContent exactly as given, uncompressed, unlike
                // PDFContent.
                rfc.FileContent = _FileContent;
            }
            else
            {
                // An empty array is sent rather than null, even if _FileContent holds data.
                rfc.FileContent = new byte[0];
            }

            return rfc;
        }

        /// <summary>
        /// Returns the URL-encoded XML representing this referral file contents.
        /// </summary>
        /// <returns></returns>
        public string GetActionInfo()
        {
            LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent content = ConvertReferralFileContent();
            string sDefaultNamespace = Constants.DefaultXmlNamespace;
            // Uses the same service namespace as PDFContent.GetActionInfo, so both serialized
            // forms share one namespace.
            XmlSerializer serializer = new XmlSerializer(typeof(LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent), sDefaultNamespace);
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, content); 
                // URL-encoded so the XML travels as a single string. Readers must URL-decode
                // before deserializing.
                return System.Web.HttpUtility.UrlEncode(textWriter.ToString());
            }
        }

        internal ReferralFileContent(string sDescriptiveName, string sFilename, byte[] rgbFileContent, string sContentType, string sExtractionCode)
        {
            _DescriptiveName = sDescriptiveName;
            _Filename = sFilename;
            _FileContent = rgbFileContent;
            _ContentType = sContentType;
            _ExtractionCode = sExtractionCode;
        }

        /// <summary>
        /// Static method allowing the construction of a new ReferralFileContent instance
        /// </summary>
        /// <param name="sDescriptiveName"></param>
        /// <param name="sFilename"></param>
        /// <param name="rgbFileContent"></param>
        /// <param name="sContentType"></param>
        /// <param name="sExtractionCode"></param>
        public static ReferralFileContent CreateNew(string sDescriptiveName, string sFilename, byte[] rgbFileContent, string sContentType, string sExtractionCode)
        {
            return new ReferralFileContent(sDescriptiveName, sFilename, rgbFileContent, sContentType, sExtractionCode);
        }
    }
}
