using System;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.Client.PIC.Data
{
    /// <summary>
    /// Read-only copy of the flags and extraction code returned by ParseReferralFromText.
    /// </summary>
    public class ParsedTextData
    {
        private MethodStatus _MethodStatus;
        private bool _CanCreateReferral;
        private bool _CanSubmitReferral;
        private string _ExtractionCode;

        /// <summary>
        /// Returns the MethodStatus of the referral text parsing
        /// </summary>
        public MethodStatus MethodStatus { get { return _MethodStatus; } }

        /// <summary>
        /// Specifies whether enough information existed to
        /// create the referral as a draft
        /// </summary>
        public bool CanCreateReferral { get { return _CanCreateReferral; } }

        /// <summary>
        /// Specifies whether the resulting referral could be
        /// submitted electronically as-is
        /// </summary>
        public bool CanSubmitReferral { get { return _CanSubmitReferral; } }

        /// <summary>
        /// Returns the PDF extraction code in the case that the submitted file
        /// could not be placed on the referral as a binary file (because its
        /// too big, for instance).
        /// </summary>
        public string ExtractionCode { get { return _ExtractionCode; } }

        internal ParsedTextData(ParseReferralResponse prr)
        {
            _MethodStatus = prr.MethodStatus;
            _CanCreateReferral = prr.CanCreateReferral;
            _CanSubmitReferral = prr.CanSubmitReferral;
            _ExtractionCode = prr.ExtractionCode;
        }

        /// <summary>
        /// Parses a PDFs text content and compressed PDF and attempts to create a 
        /// draft or submittable referral based on the relevant data
        /// </summary>
        /// <param name="sPracticeKey"></param>
        /// <param name="sDocumentName"></param>
        /// <param name="sUsername"></param>
        /// <param name="rgbCompressedPdfData"></param>
        /// <param name="sTextContent"></param>
        /// <returns></returns>
        public static ParsedTextData ProcessParsedText(string sPracticeKey, string sDocumentName, string sUsername, byte[] rgbCompressedPdfData, string sTextContent)
        {
            try
            {
                // No Timeout is set here, unlike ProcessPostScript, so the proxy's default timeout
                // applies.
                Service svc = new Service();
                // rgbCompressedPdfData is sent unchanged, so the caller must pass it already
                // compressed; this method does not compress it.
                ParseReferralResponse prr = svc.ParseReferralFromText(sPracticeKey, sDocumentName, sUsername, rgbCompressedPdfData, sTextContent);
                return new ParsedTextData(prr);
            }
            catch (Exception ex)
            {
                // Any failure is logged as severe and yields null instead of throwing, so callers
                // must check the result for null.
                ErrorLog.AddError(ErrorSeverity.Severe, String.Format("The following error occurred while processing the parsed referral text: {0}", ex.ToString()));
                return null;
            }
        }
    }
}
