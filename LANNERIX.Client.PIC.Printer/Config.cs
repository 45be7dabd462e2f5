using System;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using LANNERIX.Client.Common;
using Win32.API;
using Microsoft.Win32;

namespace LANNERIX.Client.PIC.Printer
{
    /// <summary>
    /// Contains the logic to install (and uninstall) the components of the Gateway printer port monitor.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// A printer data key that is used by the LANNERIX print driver
        /// to remember the OriginalName of the print queue it is associated with.
        /// </summary>
        /// <remarks>
        /// This is a historical code from a printer driver whose printers
        /// didn't always have a predictable name. The OriginalName solved
        /// that problem.
        /// </remarks>
        private const string OriginalNameKey = @"PIC.Printer.Config.OriginalName";

        #region Properties

        /// <summary>
        /// Gets the environment string that is appropriate for this process.
        /// </summary>
        /// <remarks>
        /// The environment string names the printing architecture, and is passed as
        /// an argument to several of the LANNERIX printer management methods.
        /// </remarks>
        private static string Environment
        {
            // The spooler names its architectures with these fixed environment strings. Is64Bit
            // also counts a 32-bit process on 64-bit Windows, so such a process still targets the
            // x64 environment the spooler uses.
            get
            {
                if (Is64Bit()) 
                {
                    return "Windows x64";
                }
                else
                { 
                    return "Windows NT x86";
                }
            }
        }

        private static string MonitorName
        {
            get
            {
                return Resources.MonitorName; 
            }
        }

        private static string MonitorFilename
        {
            get
            {
                return Resources.MonitorFilename;
            }
        }

        private static string PortName
        {
            get
            {
                return Resources.PortName;
            }
        }

        private static string PortDescription
        {
            get
            {
                return Resources.PortDescription;
            }
        }

        private static string PrintDriverName
        {
            get
            {
                return Resources.PrintDriverName;
            }
        }

        private static string PicPrinterName
        {
            get 
            {
                return Resources.PicPrinterName;
            }
        }

        private static string PicPrinterComment
        {
            get 
            {
                return Resources.PicPrinterComment; 
            }
        }

        private static string RedirectedPrinterName
        {
            get 
            {
                return Resources.RedirectedPrinterName; 
            }
        }

        private static string RedirectedPrinterComment
        {
            get 
            {
                // These names come from localizable resources. The installed names and registry
                // paths therefore follow the resource values, not fixed strings.
                return Resources.RedirectedPrinterComment; 
            }
        }

        private static string MonitorKey
        {
            get
            {
                // Monitor and port settings live under the spooler's Monitors registry key.
                // DoesPortExist and UpdateRegistryInfo both depend on this layout.
                return String.Format(@"SYSTEM\CurrentControlSet\Control\Print\Monitors\{0}",
                    MonitorName); 
            }
        }

        private static string PortKey
        {
            get
            {
                return String.Format(@"SYSTEM\CurrentControlSet\Control\Print\Monitors\{0}\Ports\{1}",
                    MonitorName,
                    PortName);
            }
        }

        /// <remarks>
        /// The files that are dependent are listed in the comma-separated list
        /// resource, but the AddPrinterDriver function requires that the result
        /// is a zero delimited string.
        /// </remarks>
        private static string PrintDriverDependentFilesCombined
        {
            get
            {
                StringBuilder sbFile = new StringBuilder();

                // Each name gets its own null, and a final null ends the list. "a,b" becomes
                // "a\0b\0\0".
                foreach (string sFile in Resources.PrintDriverDependentFiles.Split(','))
                {
                    sbFile.AppendFormat("{0}\0", sFile);
                }
                sbFile.Append('\0');

                return sbFile.ToString();
            }
        }

        private static List<string> PrintDriverDependentFileList
        {
            get
            {
                List<string> rgsFiles = new List<string>();

                // Empty entries are kept as given, so the resource list must not carry stray
                // commas.
                foreach (string sFile in Resources.PrintDriverDependentFiles.Split(','))
                {
                    rgsFiles.Add(sFile);
                }

                return rgsFiles;
            }
        }

        /// <summary>
        /// Determines whether the Gateway printer port monitor has been installed.
        /// </summary>
        /// <remarks>
        /// Determines whether a monitor with the Gateway printer port monitor's
        /// name is currently in the printing architecture.
        /// </remarks>
        /// <returns>
        /// True if it exists and false otherwise
        /// </returns>
        public static bool IsMonitorInstalled
        {
            get
            {
                return DoesMonitorExist();
            }
        }

        /// <summary>
        /// Determines whether the Gateway printer port monitor has a port configured.
        /// </summary>
        /// <remarks>
        /// Determines whether a port with the Gateway printer port monitor's
        /// port name is currently configured.
        /// </remarks>
        /// <returns>
        /// True if it exists and false otherwise
        /// </returns>
        public static bool IsPortInstalled
        {
            get
            {
                return DoesPortExist();
            }
        }

        /// <summary>
        /// Determines whether the LANNERIX printer driver is installed.
        /// </summary>
        /// <remarks>
        /// Determines whether a driver with the LANNERIX printer driver's
        /// name is currently in the printing architecture.
        /// </remarks>
        /// <returns>
        /// True if it exists and false otherwise
        /// </returns>
        public static bool IsPrinterDriverInstalled
        {
            get
            {
                return DoesPrinterDriverExist();
            }
        }

        /// <summary>
        /// Determines whether the Point of Care printer is installed.
        /// </summary>
        /// <remarks>
        /// Determines whether a printer with the Point of Care printer's
        /// name is currently in the printing architecture.
        /// </remarks>
        /// <returns>
        /// True if it exists and false otherwise
        /// </returns>
        public static bool IsPicPrinterInstalled
        {
            get
            {
                return DoesPicPrinterExist();
            }
        }

        /// <summary>
        /// Determines whether the Gateway printing redirected printer is installed.
        /// </summary>
        /// <remarks>
        /// Determines whether a printer with the Gateway printing redirected printer's
        /// name is currently in the printing architecture.
        /// </remarks>
        /// <returns>
        /// True if it exists and false otherwise
        /// </returns>
        public static bool IsRedirectedPrinterInstalled
        {
            get
            {
                return DoesRedirectedPrinterExist();
            }
        }

        /// <summary>
        /// The last error is always saved in the LastError property.
        /// </summary>
        /// <seealso cref="SaveLastError()"/>
        public static string LastError
        {
            get
            {
                return _LastError;
            }
        }

        /// <summary>
        /// Holds the last error reported by a failed call to one of the member methods.
        /// </summary>
        private static string _LastError = string.Empty;

        #endregion

        #region Member Methods

        #region Public Member Methods

        /// <summary>
        /// Adds the Gateway port monitor to the printing architecture.
        /// </summary>
        /// <remarks>
        /// Makes a call to AddMonitor passing in 'LANNERIX.Monitor.dll' as the
        /// monitor's file name. It must already have been copied to the
        /// SYSTEM32 directory sometime before this call.
        /// 
        /// To ensure that this will work on both 64-bit and 32-bit servers,
        /// it is guaranteed to run in a 32-bit process by making it a 32-bit
        /// application targeting AnyCPU.
        /// </remarks>
        /// <returns>
        /// The return value is true if the Gateway port monitor was successfully
        /// added or already existed, and false otherwise.
        /// <seealso cref="API.AddMonitor" />
        /// </returns>
        unsafe public static bool AddMonitor()
        {
            try
            {
                // Each public operation clears LastError first, so LastError describes only the
                // most recent call. Because it is one static field, concurrent callers share it.
                ClearLastError();

                // Returning early when the monitor already exists makes repeated installs succeed
                // without touching the file or the spooler.
                if (DoesMonitorExist())
                {
                    return true;
                }

                API.MONITOR_INFO_2 monitor_info_2;

                monitor_info_2.pName = MonitorName;
                monitor_info_2.pEnvironment = Environment;
                monitor_info_2.pDLLName = MonitorFilename;

                string sAbsoluteMonitorFilename =
                    Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System),
                    monitor_info_2.pDLLName);

                // The monitor DLL is written only when absent, because SaveFile refuses to
                // overwrite. An existing copy, of any version, is kept as is.
                if (!SystemFileExists(sAbsoluteMonitorFilename))
                {
                    // Save the monitor file into the system32 directory
                    if (Is64Bit())
                    {
                        SaveFile(Resources.P2_Monitor_dll_x64,
                            sAbsoluteMonitorFilename);
                    }
                    else
                    {
                        SaveFile(Resources.P2_Monitor_dll_x86,
                            sAbsoluteMonitorFilename);
                    }
                }

                // AddMonitor loads the DLL by file name from the system folder, so the copy above
                // must come first.
                if (0 == API.AddMonitor(null, (uint)API.MONITORLEVEL.MONITOR_LEVEL_2, ref monitor_info_2))
                {
                    SaveLastError();
                    return false;
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the 'LANNERIX Monitor' port to the port monitor.
        /// </summary>
        /// <returns>
        /// The return value is true if the 'LANNERIX Monitor' port was successfully
        /// added or already existed, and false otherwise.
        /// <seealso cref="API.XcvData" />
        /// </returns>
        unsafe public static bool AddPort()
        {
            ClearLastError();

            try
            {
                IntPtr hPrinter;

                API.PRINTER_DEFAULTS printer_defaults;

                printer_defaults = new API.PRINTER_DEFAULTS();
                printer_defaults.DesiredAccess = (uint)API.PRINTER_ACCESS.SERVER_ACCESS_ADMINISTER;

                // SERVER_ACCESS_ADMINISTER is required in order to get access to the hPrinter handle
                // of the monitor's XcvMonitor interface.
                string monitorName = string.Format(",XcvMonitor {0}", MonitorName);

                if (0 == API.OpenPrinter(monitorName, out hPrinter, ref printer_defaults))
                {
                    SaveLastError();
                    return false;
                }

                try
                {
                    API.PORT_DATA_1 port_data_1;

                    port_data_1 = new API.PORT_DATA_1();
                    port_data_1.sztPortName = PortName;
                    port_data_1.dwVersion = (uint)API.PROTOCOL.PROTOCOL_RAWTCP_TYPE;
                    port_data_1.dwProtocol = (uint)API.PROTOCOL.PROTOCOL_RAWTCP_TYPE;

                    // cbSize must describe the marshalled structure, so it is set from
                    // Marshal.SizeOf before the copy into unmanaged memory.
                    int cb = Marshal.SizeOf(port_data_1);
                    port_data_1.cbSize = (uint)cb;

                    IntPtr pPortData = Marshal.AllocHGlobal(cb);
                    try
                    {
                        // false is passed because the freshly allocated block holds no earlier
                        // structure whose fields would need freeing.
                        Marshal.StructureToPtr(port_data_1, pPortData, false);

                        uint dwOutputNeeded;
                        uint dwStatus;
                        uint cbOutputData = 0;
                        // The AddPort command returns no data, so an empty output buffer is
                        // passed.
                        IntPtr pOutputData = IntPtr.Zero;


                        if (0 == API.XcvData(hPrinter, "AddPort",
                                             pPortData, (uint)cb,
                                             pOutputData, cbOutputData,
                                             out dwOutputNeeded, out dwStatus))
                        {
                            SaveLastError();
                            return false;
                        }
                    }
                    finally
                    {
                        // The unmanaged copy is freed here, and the XcvMonitor handle is closed in
                        // the outer finally block. Both happen even on the early returns.
                        Marshal.FreeHGlobal(pPortData);
                    }
                }
                finally
                {
                    API.ClosePrinter(hPrinter);
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the LANNERIX printer driver to the printing architecture.
        /// </summary>
        /// <remarks>
        /// Makes a call to AddPrinterDriver.
        /// 
        /// The files that are associated with the printer driver are copied
        /// to the printer driver directory when they are missing there.
        /// </remarks>
        /// <returns>
        /// The return value is true if the printer driver was successfully
        /// added, and false otherwise.
        /// <seealso cref="API.AddPrinterDriver" />
        /// </returns>
        unsafe public static bool AddPrinterDriver()
        {
            ClearLastError();

            try
            {
                // The driver files must be in the driver directory before AddPrinterDriver runs.
                // The paths below are built from that same directory.
                CopyPrintDriverFilesToSystem();

                API.DRIVER_INFO_3 driver_info_3;

                driver_info_3 = new API.DRIVER_INFO_3();

                string sDriverDirectory = GetPrinterDriverDirectory();

                string sDriver = Path.Combine(sDriverDirectory, Resources.PrintDriverFile);
                string sDataDriver = Path.Combine(sDriverDirectory, Resources.PrintDriverDataFile);
                string sConfigDriver = Path.Combine(sDriverDirectory, Resources.PrintDriverConfigFile);
                string sHelpDriver = Path.Combine(sDriverDirectory, Resources.PrintDriverHelpFile);

                driver_info_3.cVersion = (uint)API.PrintDriverVersion.WIN2000_DRIVER;
                driver_info_3.pName = PrintDriverName;
                driver_info_3.pEnvironment = Environment;
                driver_info_3.pDriverPath = sDriver;
                driver_info_3.pDataFile = sDataDriver;
                driver_info_3.pConfigFile = sConfigDriver;
                driver_info_3.pHelpFile = sHelpDriver;
                // The dependent files are passed as bare file names in a double-null-terminated
                // list.
                driver_info_3.pDependentFiles = PrintDriverDependentFilesCombined;

                driver_info_3.pMonitorName = null;

                driver_info_3.pDefaultDataType = "RAW" + (char)0;

                if (0 == API.AddPrinterDriver(null, (uint)API.DriversInfoLevel.DRIVER_INFO_3_ID, ref driver_info_3))
                {
                    SaveLastError();
                    return false;
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the Point of Care printer to the operating system.
        /// </summary>
        /// <returns>
        /// The return value is true if the printer was successfully added or
        /// already existed, and false otherwise.
        /// <seealso cref="AddPrinter" />
        /// </returns>
        public static bool AddPicPrinter()
        {
            return AddPrinter(PicPrinterName, PicPrinterComment);
        }

        /// <summary>
        /// Adds the Gateway Printing redirected printer to the operating system.
        /// </summary>
        /// <returns>
        /// The return value is true if the printer was successfully added or
        /// already existed, and false otherwise.
        /// <seealso cref="AddPrinter" />
        /// </returns>
        public static bool AddRedirectedPrinter()
        {
            return AddPrinter(RedirectedPrinterName, RedirectedPrinterComment);
        }

        /// <summary>
        /// Determines the installed printer name from the original printer name.
        /// </summary>
        /// <remarks>
        /// Due to the lack of control over the printer's name that's installed in
        /// the operating system, the "original name" stored in the printer's properties is
        /// used to help determine the actual printer name. The printer's name will
        /// be PicPrinterName or a number appended to it to make it unique.
        /// </remarks>
        /// <returns>
        /// Returns an empty string if the printer is not installed,
        /// and the printer's name as it's known in the printing
        /// architecture otherwise.
        /// </returns>
        public static string GetPrinterName(PrinterSource ps)
        {
            if (ps == PrinterSource.PicPrinter)
            {
                return GetPrinterNameFromOriginalName(PicPrinterName);
            }
            else if (ps == PrinterSource.RedirectedPrinter)
            {
                return GetPrinterNameFromOriginalName(RedirectedPrinterName);
            }
            else
            {
                // Any other PrinterSource value yields an empty name, so it always reports as not
                // installed.
                return string.Empty;
            }
        }

        private static string GetPrinterNameFromOriginalName(string sOriginalName)
        {
            IntPtr hPrinter = IntPtr.Zero;

            API.PRINTER_DEFAULTS printer_defaults;

            printer_defaults = new API.PRINTER_DEFAULTS();
            printer_defaults.DesiredAccess = (uint)API.PRINTER_ACCESS.PRINTER_ACCESS_USE;

            try
            {
                // This is the fast path for a printer that still has its proposed name. The handle
                // stays open and is closed in the finally block.
                if (0 != API.OpenPrinter(sOriginalName,
                    out hPrinter,
                    ref printer_defaults) &&
                    hPrinter != System.IntPtr.Zero)
                {
                    return sOriginalName;
                }
            
                PrinterSettings.StringCollection sPrinters = PrinterSettings.InstalledPrinters;

                foreach (string s in sPrinters)
                {
                    // The printer with the original name was already tried above, so it is
                    // skipped. Every other printer is opened in turn and its stored original name
                    // is compared without regard to case.
                    if (!s.Equals(sOriginalName, StringComparison.OrdinalIgnoreCase))
                    {
                        // OpenPrinter overwrites hPrinter through its out parameter, so the
                        // previous printer's handle must be closed first or it would leak. The
                        // finally block closes only the last one.
                        if (hPrinter != IntPtr.Zero)
                        {
                            API.ClosePrinter(hPrinter);
                            hPrinter = IntPtr.Zero;
                        }

                        if (0 != API.OpenPrinter(s, out hPrinter, ref printer_defaults) &&
                            hPrinter != IntPtr.Zero &&
                            sOriginalName.Equals(GetPrinterOriginalName(hPrinter), StringComparison.OrdinalIgnoreCase))
                        {
                            return s;
                        }
                    }
                }

                // No installed printer carries this original name. An empty result is what
                // DoesPrinterExist reads as not installed.
                return string.Empty;
            }
            finally
            {
                if (hPrinter != IntPtr.Zero)
                {
                    API.ClosePrinter(hPrinter);
                    hPrinter = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Retrieves the data that was saved in the print driver's PrinterData ItemKey.
        /// </summary>
        /// <remarks>
        /// `PrintDriverName` and monitors can use the PrinterData ItemKey to
        /// remember pertinent information about a printer, such as it's name when
        /// the way the print driver is designed means that the printer name is often
        /// different from the driver's controlling printer.
        /// </remarks>
        /// <returns>
        /// An empty string if there was a problem accessing the data and the stored
        /// string otherwise.
        /// </returns>
        private static string GetPrinterOriginalName(IntPtr hPrinter)
        {
            uint dwType;
            uint dwNeeded;

            StringBuilder sbOriginalName = new StringBuilder(500);

            // GetPrinterData-style calls return an error code, not a BOOL, so zero here means
            // success. Any other result gives an empty string, which the caller treats as no
            // stored original name.
            if (API.GetPrinterDataString(hPrinter,
                OriginalNameKey,
                out dwType,
                sbOriginalName,
                (uint)sbOriginalName.Capacity,
                out dwNeeded) == 0)
            {
                return sbOriginalName.ToString();
            }
            else 
            {
                return string.Empty; 
            }
        }

        private static void SetPrinterOriginalName(IntPtr hPrinter, string sOriginalName)
        {
            // The size is in bytes of the UTF-16 string plus its terminating null, as REG_SZ data
            // needs. A 13-character name gives (13 + 1) * 2 = 28 bytes.
            uint uNumBytes = (uint)((sOriginalName.Length + 1) * 2);

            API.SetPrinterDataString(hPrinter,
                OriginalNameKey,
                (uint)API.ValueType.REG_SZ,
                sOriginalName,
                uNumBytes);
        }

        /// <summary>
        /// Updates the port details to the current version.
        /// </summary>
        /// <remarks>
        /// This allows for changes to be made to the port and updated with new versions of the
        /// products using this monitor. 
        /// <para>
        ///     The following printer port details are updated:
        ///     * Command
        ///     * Description
        ///     * Delay
        ///     * RunUser
        ///     * ShowWindow
        /// </para>
        /// </remarks>
        /// <returns>
        /// True if successful, False otherwise
        /// </returns>
        public static bool UpdateRegistryInfo()
        {
            return UpdateRegistryInfo(LANNERIX.Client.Common.RegistrySetting.PrinterDialog.LoadCommandPath());
        }

        /// <summary>
        /// Updates the port details to the current version.
        /// </summary>
        /// <remarks>
        /// This allows for changes to be made to the port and updated with new versions of the
        /// products using this monitor. 
        /// <para>
        ///     The following printer port details are updated:
        ///     * Command
        ///     * Description
        ///     * Delay
        ///     * RunUser
        ///     * ShowWindow
        /// </para>
        /// </remarks>
        /// <param name="sCommandPath">
        /// The command path to use when launching the PrintPicController
        /// </param>
        /// <returns>
        /// True if successful, False otherwise
        /// </returns>
        public static bool UpdateRegistryInfo(string sCommandPath)
        {
            ClearLastError();

            try
            {
                string portKey = PortKey;
                
                // The key is opened writable and must already exist. It is created when the port
                // is added, so run this only after AddPort; otherwise it fails without creating
                // anything.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(portKey, true))
                {
                    if (key == null)
                    {
                        SaveLastError(string.Format("The Port registry key ({0}) was not updated", portKey));
                        return false;
                    }

                    // Set the data.
                    key.SetValue("Description", PortDescription);

                    // Integer values are stored as REG_DWORD, and strings as REG_SZ.
                    key.SetValue("Command", sCommandPath);
                    key.SetValue("ShowWindow", 0);
                    key.SetValue("RunUser", 1);
                    key.SetValue("Delay", 10);
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the Point Of Care printer from the operating system.
        /// </summary>
        /// <returns>
        /// The return value is 'true' if the printer was successfully removed,
        /// and 'false' otherwise.
        /// <seealso cref="DeletePrinter" />
        /// </returns>
        public static bool DeletePicPrinter()
        {
            // The installed name is resolved first, because the printer may no longer carry its
            // proposed name.
            return DeletePrinter(GetPrinterName(PrinterSource.PicPrinter));
        }

        /// <summary>
        /// Deletes the Gateway Printer redirected printer from the operating system.
        /// </summary>
        /// <returns>
        /// The return value is 'true' if the printer was successfully removed,
        /// and 'false' otherwise.
        /// <seealso cref="DeletePrinter" />
        /// </returns>
        public static bool DeleteRedirectedPrinter()
        {
            return DeletePrinter(GetPrinterName(PrinterSource.RedirectedPrinter));
        }

        /// <summary>
        /// Deletes the LANNERIX printer driver from the printing architecture.
        /// </summary>
        /// <returns>
        /// The return value is 'true' if the printer driver was successfully removed,
        /// and 'false' otherwise.
        /// </returns>
        public static bool DeletePrinterDriver()
        {
            ClearLastError();

            // Removal uses the same environment string as installation, so it targets the driver
            // added for this architecture.
            if (0 == API.DeletePrinterDriver(null, Environment, PrintDriverName))
            {
                SaveLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the Gateway port monitor's 'LANNERIX Monitor' port.
        /// </summary>
        /// <returns>
        /// The return value is 'true' if the port was successfully removed,
        /// and 'false' otherwise.
        /// <param name="hParentWindow">
        /// The handle of the calling parent window or NULL if no dialogs should be
        /// displayed.
        /// </param>
        /// </returns>
        public static bool DeletePort(IntPtr hParentWindow)
        {
            ClearLastError();

            if (0 == API.DeletePort(null, hParentWindow, PortName))
            {
                SaveLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the Gateway port monitor from the printing architecture.
        /// </summary>
        /// <remarks>
        /// After the monitor has been removed, the LANNERIX.Monitor.dll file is deleted
        /// from the /SYSTEM32 directory if possible.
        /// </remarks>
        /// <returns>
        /// The return value is 'true' if the Gateway port monitor was successfully
        /// removed, and 'false' otherwise.
        /// </returns>
        public static bool DeleteMonitor()
        {
            ClearLastError();

            if (0 == API.DeleteMonitor(null, Environment, MonitorName))
            {
                SaveLastError();
                return false;
            }

            // Delete the monitor file after it has been removed from the print system.
            // In the unlikely event that we can't delete it, it will be replaced when
            // the monitor is added back onto the system later with AddMonitor.
            try
            {
                StringBuilder sSystem = new StringBuilder(260);
                // Zero means GetSystemDirectory failed, and then no file is touched.
                if (0 != API.GetSystemDirectory(sSystem, (uint)sSystem.Capacity))
                {
                    string sPath = Path.Combine(sSystem.ToString(), MonitorFilename);
                    if (File.Exists(sPath))
                    {
                        File.Delete(sPath);
                    }
                }
            }
            catch
            {
            }

            return true;
        }
        /// <summary>
        /// Resets the error type storage variable to an empty string.
        /// </summary>
        private static void ClearLastError()
        {
            _LastError = string.Empty;
        }

        /// <summary>
        /// Checks GetLastError() and stores the .NET-formatted error value as
        /// the `LastError`.
        /// </summary>
        private static void SaveLastError()
        {
            SaveLastError(GetLastErrorMessage());
        }

        /// <summary>
        /// Converts the exception into a string and stores it as the `LastError`.
        /// </summary>
        /// <param name="e">The exception containing the error information.</param>
        private static void SaveLastError(Exception e)
        {
            // Exception.ToString keeps the type, message and stack trace, not only the message.
            SaveLastError(e.ToString());
        }

        /// <summary>
        /// Stores the string as the `LastError`.
        /// </summary>
        /// <param name="sError">The information about an error.</param>
        private static void SaveLastError(string sError)
        {
            _LastError = sError;
        }

        /// <summary>
        /// Returns the message associated with the calling thread's last error.
        /// </summary>
        private static string GetLastErrorMessage()
        {
            // The code must be read before anything else can reset the thread's last error.
            uint uiError = API.GetLastError();

            StringBuilder sbMsgBuf = new StringBuilder(1000);

            // The message is looked up in the system table with the default language. If no text
            // is found, only the numeric code is kept, as "Error code N".
            if (API.FormatMessage(
                (uint)API.FormatMessageFlags.FORMAT_MESSAGE_FROM_SYSTEM,
                IntPtr.Zero,
                uiError,
                0,
                sbMsgBuf,
                (uint)sbMsgBuf.Capacity,
                IntPtr.Zero) > 0)
            {
                return string.Format("Error code {0}: {1}", 
                    uiError, sbMsgBuf.ToString()); 
            }
            else
            {
                return string.Format("Error code {0}",
                    uiError); 
            }
        }

        /// <summary>
        /// The resource name is built from the file name with dots replaced, because resource names
        /// here use underscores. A missing resource throws with the name that was looked up.
        /// </summary>
        private static void SaveFile(string sResourceFormat, string sAbsoluteFilename)
        {
            // Resources cannot contain a . character as part of their name, so 
            // it must be one of the many resources cast to a byte[].
            string sFilename = Path.GetFileName(sAbsoluteFilename).Replace('.', '_');
            string sResource = string.Format(sResourceFormat, sFilename);

            byte[] rgbResource = (byte[])Resources.ResourceManager.GetObject(sResource);

            if (null == rgbResource)
            {
                throw new Exception(String.Format("Could not find the resource with the requested name ({0})",
                    sResource));
            }

            SaveFile(rgbResource, sAbsoluteFilename);
        }

        /// <summary>
        /// Determines whether a file exists or not including system32 file system redirection.
        /// </summary>
        /// <param name="sPathname">
        /// Absolute path to the file to test.
        /// </param>
        /// <returns></returns>
        private static bool SystemFileExists(string sPathname)
        {
            if (File.Exists(sPathname))
            {
                return true;
            }
            else if (null == System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))
            {
                return false;
            }
            else
            {
                IntPtr hOldFileSystemRedirectionValue = IntPtr.Zero;
                try
                {
                    // In a 32-bit process on 64-bit Windows, System32 paths are silently
                    // redirected. File.Exists would then look in the 32-bit system folder, so
                    // redirection is switched off for this thread just long enough to check the
                    // real path.
                    API.Wow64DisableWow64FsRedirection(ref hOldFileSystemRedirectionValue);

                    return File.Exists(sPathname);
                }
                finally
                {
                    // Redirection is restored in the finally block. Otherwise it would stay off
                    // for every later file access on this thread.
                    if (hOldFileSystemRedirectionValue != IntPtr.Zero)
                    {
                        API.Wow64RevertWow64FsRedirection(hOldFileSystemRedirectionValue);
                    }
                }
            }
        }

        private static void SaveFile(byte[] rgbFileContents, string sPathname)
        {
            if (null == rgbFileContents)
            {
                throw new ArgumentException("rgbFileContents cannot be null", "rgbFileContents");
            }

            IntPtr hOldFileSystemRedirectionValue = IntPtr.Zero;
            try
            {
                // Redirection is disabled only under WOW64, so a 32-bit installer writes into the
                // real System32 folder rather than the redirected one.
                if (null != System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))
                {
                    API.Wow64DisableWow64FsRedirection(ref hOldFileSystemRedirectionValue);
                }

                // Save the file.
                using (FileStream stream = new FileStream(sPathname,
                    FileMode.CreateNew,
                    FileAccess.Write))
                {
                    stream.Write(rgbFileContents, 0, rgbFileContents.Length);

                    stream.Close();
                }
            }
            finally
            {
                if (hOldFileSystemRedirectionValue != IntPtr.Zero)
                {
                    API.Wow64RevertWow64FsRedirection(hOldFileSystemRedirectionValue);
                }
            }
        }

        private static void CopyPrintDriverFilesToSystem()
        {
            List<string> rgsFiles = new List<string>();

            // The printer driver and config files are mandatory. The other files
            // are dependent on the particular printer driver used.
            rgsFiles.Add(Resources.PrintDriverFile);
            rgsFiles.Add(Resources.PrintDriverDataFile);
            rgsFiles.Add(Resources.PrintDriverConfigFile);
            rgsFiles.Add(Resources.PrintDriverHelpFile);

            foreach (string sFile in PrintDriverDependentFileList)
            {
                rgsFiles.Add(sFile);
            }

            string sPrinterDriverDirectory = GetPrinterDriverDirectory();

            ZipFile PrinterDriverZipFile = null;

            // Save files that don't exist already.
            foreach (string sResourceFileName in rgsFiles)
            {
                string sFilePath = Path.Combine(sPrinterDriverDirectory, sResourceFileName);
                if (!File.Exists(sFilePath))
                {
                    // The zip is loaded at most once, and only when at least one file is missing.
                    // A run where every file is present never opens it.
                    if (null == PrinterDriverZipFile)
                    {
                        // Only need to unzip PrinterDriver.zip if one or more files is missing.
                        if (Is64Bit())
                        {
                            PrinterDriverZipFile = new ZipFile(Resources.PrinterDriver_zip_x64);
                        }
                        else
                        {
                            PrinterDriverZipFile = new ZipFile(Resources.PrinterDriver_zip_x86);
                        }
                    }

                    // Files already in the driver directory are kept. Only missing ones are
                    // extracted, because SaveFile will not overwrite.
                    SaveFile(PrinterDriverZipFile.GetFile(sResourceFileName), sFilePath);
                }
            }
        }

        /// <summary>
        /// Gets the directory that holds the printer driver files.
        /// </summary>
        /// <returns>
        /// Returns the system directory that holds the print driver files.
        /// </returns>
        private static string GetPrinterDriverDirectory()
        {
            uint uiSize;
            // 260 characters is the classic MAX_PATH limit for the returned directory.
            StringBuilder sbDirectory = new StringBuilder(260);

            if (0 != API.GetPrinterDriverDirectory(null,
                Environment,
                (uint)API.PrintDriverDirectoryLevel.DRIVER_DIRECTORY,
                sbDirectory,
                (uint)sbDirectory.Capacity,
                out uiSize))
            {
                // The trailing backslash is harmless for the Path.Combine calls that follow.
                sbDirectory.Append(@"\");

                return sbDirectory.ToString();
            }
            else
            {
                // This throws rather than returning a value. Callers catch it and keep the message
                // in LastError.
                throw new Exception("Could not find the printer driver directory.");
            }
        }
        /// <summary>
        /// Searches the operating system's printing architecture for a monitor with the monitor name.
        /// </summary>
        /// <returns>
        /// The return value is true if the monitor already exists, and false otherwise.
        /// </returns>
        unsafe private static bool DoesMonitorExist()
        {
            string name = MonitorName;

            uint ccReturned;
            uint cbMonitors;

            int cbEntry = Marshal.SizeOf(typeof(API.MONITOR_INFO_2));

            // The first call passes no buffer, so it is expected to fail with
            // ERROR_INSUFFICIENT_BUFFER and report the size needed in cbMonitors. A success, any
            // other error or a zero size all end the search with false and a message in LastError.
            if (0 != API.EnumMonitors(null,
                (uint)API.MONITORLEVEL.MONITOR_LEVEL_2,
                IntPtr.Zero,
                0,
                out cbMonitors,
                out ccReturned) ||
                API.ERROR_INSUFFICIENT_BUFFER != API.GetLastError() ||
                0 == cbMonitors)
            {
                SaveLastError("Could not retrieve the number of existing monitors.");
                return false;
            }

            IntPtr pMonitorBuffer = Marshal.AllocHGlobal((int)cbMonitors);

            try
            {
                if (0 == API.EnumMonitors(null,
                    (uint)API.MONITORLEVEL.MONITOR_LEVEL_2,
                    pMonitorBuffer,
                    cbMonitors,
                    out cbMonitors,
                    out ccReturned))
                {
                    SaveLastError();
                    return false;
                }

                if (0 == ccReturned)
                {
                    return false;
                }

                // The buffer starts with ccReturned fixed-size MONITOR_INFO_2 entries back to
                // back. The strings they point to sit later in the same buffer. So entries are
                // read at cbEntry strides, and the buffer is freed only after the loop has copied
                // what it needs.
                for (int offset = 0; offset < ccReturned; ++offset)
                {
                    API.MONITOR_INFO_2 monitor_info_2 =
                                         (API.MONITOR_INFO_2)Marshal.PtrToStructure(
                                            new IntPtr(pMonitorBuffer.ToInt64() + cbEntry * offset),
                                            typeof(API.MONITOR_INFO_2));

                    // This match is ordinal and case-sensitive, unlike the case-insensitive
                    // printer-name lookups.
                    if (monitor_info_2.pName == name)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pMonitorBuffer);
            }
            return false;
        }

         /// <summary>
        /// Searches the operating system's printing architecture for a port with the config's Port name.
        /// </summary>
        /// <returns>
        /// The return value is true if the port already exists, and false otherwise.
        /// </returns>
        private static bool DoesPortExist()
        {
            try
            {
                // The port counts as present when its key can be opened under this monitor's Ports
                // key. Any exception, such as denied access, reads as not installed.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PortKey))
                {
                    if (key != null)
                    {

                        return true;
                    }
                }
            }
            catch
            {
            }
            
            return false;
        }

        /// <summary>
        /// Searches the operating system's printing architecture for a driver known by the print driver name.
        /// </summary>
        /// <returns>
        /// The return value is true if the printer driver already exists, and false otherwise.
        /// </returns>
        unsafe private static bool DoesPrinterDriverExist()
        {
            string name = PrintDriverName;

            uint ccReturned;
            uint cbDrivers;

            int cbDriversEntry = Marshal.SizeOf(typeof(API.DRIVER_INFO_3));

            // This uses the same two-call pattern as DoesMonitorExist: a sizing call that must
            // fail with ERROR_INSUFFICIENT_BUFFER, then a real call into a buffer of the reported
            // size.
            if (0 != API.EnumPrinterDrivers(null,
                Environment,
                (uint)API.DriversInfoLevel.DRIVER_INFO_3_ID,
                IntPtr.Zero,
                0,
                out cbDrivers,
                out ccReturned) ||
                API.ERROR_INSUFFICIENT_BUFFER != API.GetLastError() ||
                0 == cbDrivers)
            {
                SaveLastError("Could not retrieve the number of existing printer drivers.");
                return false;
            }

            IntPtr pDriversBuffer = Marshal.AllocHGlobal((int)cbDrivers);

            try
            {
                if (0 == API.EnumPrinterDrivers(null,
                    Environment,
                    (uint)API.DriversInfoLevel.DRIVER_INFO_3_ID,
                    pDriversBuffer,
                    cbDrivers,
                    out cbDrivers,
                    out ccReturned))
                {
                    SaveLastError();
                    return false;
                }

                if (0 == ccReturned)
                {
                    return false;
                }

                // Entries are DRIVER_INFO_3 structures laid out contiguously, read at
                // cbDriversEntry strides. The driver name match is ordinal and case-sensitive.
                for (int offset = 0; offset < ccReturned; ++offset)
                {
                    API.DRIVER_INFO_3 driver_info_3 =
                                         (API.DRIVER_INFO_3)Marshal.PtrToStructure(
                                            new IntPtr(pDriversBuffer.ToInt64() + cbDriversEntry * offset),
                                            typeof(API.DRIVER_INFO_3));

                    if (driver_info_3.pName == name)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pDriversBuffer);
            }
            return false;
        }

        /// <summary>
        /// Looks for an installed printer with the PicPrinterName printer name or the
        /// original name that was passed to PrintDriverName's AddPrinter API.
        /// </summary>
        /// <returns>
        /// The return value is true if an existing printer is found and false otherwise.
        /// </returns>
        private static bool DoesPicPrinterExist()
        {
            return DoesPrinterExist(PrinterSource.PicPrinter);
        }

        /// <summary>
        /// Looks for an installed printer with the RedirectedPrinterName printer name or the
        /// original name that was passed to PrintDriverName's AddPrinter API.
        /// </summary>
        /// <returns>
        /// The return value is true if an existing printer is found and false otherwise.
        /// </returns>
        private static bool DoesRedirectedPrinterExist()
        {
            return DoesPrinterExist(PrinterSource.RedirectedPrinter);
        }

        private static bool Is64Bit()
        {
            // Currently this is only tested x86 32-bit and x64 64-bit process
            // environments.
            if (IntPtr.Size == 8 || (IntPtr.Size == 4 && Is32BitProcessOn64BitProcessor()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if a 32-bit process is running on a 64-bit machine
        /// required by our installer in many cases
        /// </summary>
        /// <returns></returns>
        private static bool Is32BitProcessOn64BitProcessor()
        {
            try
            {
                bool isWow64Process;

                // The BOOL result is not checked. Any exception from the call is treated as not
                // running under WOW64.
                API.IsWow64Process(System.Diagnostics.Process.GetCurrentProcess().Handle, out isWow64Process);

                return isWow64Process;
            }
            catch
            {
                return false;
            }
        }

        private static bool DoesPrinterExist(PrinterSource ps)
        {
            // Presence means a printer with this original name could be found, not only one with
            // the exact proposed name.
            return GetPrinterName(ps).Length > 0;
        }

        /// <summary>
        /// Adds the printers to the operating system under the printer name specified.
        /// </summary>
        /// <param name="sPrinterName">
        /// The proposed name to give the printer, which may be changed to avoid conflicts.
        /// </param>
        /// <param name="sPrinterComment">
        /// A comment associated with the printer.
        /// </param>
        /// <remarks>
        /// * The printer's port is always the Gateway port monitor's 'LANNERIX Monitor' port.
        /// * The printer's print driver is always the PC Liaison Gateway's printer driver.
        /// </remarks>
        /// <returns>
        /// The return value is 'true' if the printer was successfully added or
        /// already existed, 'false' otherwise.
        /// </returns>
        unsafe private static bool AddPrinter(string sPrinterName, string sPrinterComment)
        {
            ClearLastError();

            try
            {
                API.PRINTER_INFO_2 printer_info_2;

                printer_info_2 = new API.PRINTER_INFO_2();
                printer_info_2.pPrinterName = sPrinterName;
                printer_info_2.pPortName = PortName;
                printer_info_2.pDriverName = PrintDriverName;
                printer_info_2.pComment = sPrinterComment;
                printer_info_2.pPrintProcessor = "WinPrint";

                // The printer always uses this monitor's port and driver, so the port and driver
                // must be installed first or this call fails.
                IntPtr hPrinter = API.AddPrinter(null, 2, ref printer_info_2);

                if (IntPtr.Zero == hPrinter)
                {
                    // GetLastError is read straight after the failed call, before anything else
                    // can change it. A printer that already exists counts as success.
                    if (API.GetLastError() == API.ERROR_PRINTER_ALREADY_EXISTS)
                    {
                        return true;
                    }
                    else
                    {
                        SaveLastError();
                        return false;
                    }
                }
                else
                {
                    // The original name is stored only on a printer this call created.
                    // GetPrinterNameFromOriginalName relies on it to find the printer if its name
                    // later differs from the proposed one. The result of setting it is not
                    // checked.
                    SetPrinterOriginalName(hPrinter, sPrinterName);

                    API.ClosePrinter(hPrinter);
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes a printer with the specified name from the operating system.
        /// </summary>
        /// <param name="sPrinterName">The name of the printer to remove.</param>
        /// <returns>
        /// Returns true on success, false on failure.
        /// </returns>
        private static bool DeletePrinter(string sPrinterName)
        {
            ClearLastError();

            try
            {
                API.PRINTER_DEFAULTS printer_defaults;
                printer_defaults = new API.PRINTER_DEFAULTS();
                // Deleting a printer needs administer access on the handle. PRINTER_ACCESS_USE
                // alone is not enough.
                printer_defaults.DesiredAccess = (uint)(API.PRINTER_ACCESS.PRINTER_ACCESS_ADMINISTER | API.PRINTER_ACCESS.PRINTER_ACCESS_USE | API.PRINTER_ACCESS.STANDARD_RIGHTS_REQUIRED);

                IntPtr hPrinter = IntPtr.Zero;
                try
                {
                    if (0 == API.OpenPrinter(sPrinterName, out hPrinter, ref printer_defaults))
                    {
                        SaveLastError();
                        return false;
                    }

                    if (0 == API.DeletePrinter(hPrinter))
                    {
                        SaveLastError();
                        return false;
                    }
                }
                finally
                {
                    // The handle is closed whether OpenPrinter, DeletePrinter or neither failed.
                    if (hPrinter != IntPtr.Zero)
                    {
                        API.ClosePrinter(hPrinter);
                        hPrinter = IntPtr.Zero;
                    }
                }
            }
            catch (Exception e)
            {
                SaveLastError(e);
                return false;
            }

            return true;
        }

        #endregion

        #endregion
    }
}
