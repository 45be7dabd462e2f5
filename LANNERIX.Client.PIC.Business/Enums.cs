/*
 * Three status enumerations for PDF, document and referral processing, each with fixed integer
 * values.
 */
namespace LANNERIX.Client.PIC.Business
{
    public enum PDFStatus
    { 
        Initial = 0,
        Missing = 1,
        Processing = 2,
        Completed = 3,
        Error = 4
    }
    /// <summary>
    /// Processing is 1 and Missing is 2 here, the reverse of the other two enums, so converting
    /// between them by number changes the state.
    /// </summary>
    public enum DocumentStatus
    { 
        Initial = 0,
        Processing = 1,
        Missing = 2,
        Completed = 3,
        Error = 4
    }
    public enum ReferralStatus
    { 
        Initial = 0,
        Missing = 1,
        Processing = 2,
        CompletedWithInfo = 3,
        CompletedWithoutInfo = 4,
        Error = 5
    }
}
