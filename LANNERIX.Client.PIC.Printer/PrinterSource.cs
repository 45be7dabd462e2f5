namespace LANNERIX.Client.PIC.Printer
{
    /// <summary>
    /// Defines the printer(s) that the printer driver is attached to.
    /// </summary>
    public enum PrinterSource
    {
        /// <summary>
        /// In the printer list as "Point of Care".
        /// </summary>
        PicPrinter,
        /// <summary>
        /// In the printer list as "PC Liaison Gateway Printing"
        /// </summary>
        RedirectedPrinter
    };
}
