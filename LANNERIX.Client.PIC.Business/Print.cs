using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace LANNERIX.Client.PIC.Business
{
	/// <summary>
	/// Sends documents to local printers, either by running Ghostscript on PostScript or by writing
	/// raw bytes to the spooler, and checks whether a printer driver accepts PostScript escapes.
	/// </summary>
	public class Print
	{
		/// <summary>
		/// Takes PostScript (PS) documents from the client and removes any necessary
		/// formatting expected by the sending machine.  It may be that remote machines
		/// are sending a LaserJet command first, which is telling the client printer
		/// that it is a LaserJet. Once that is gone, then the client machine sees the 
		/// document as it truly is, and it can send it straight to the printer.
		/// </summary>
		/// <param name="sGhostscriptFolder">Uses this folder to access 'gswin32c.exe'.</param>
		/// <param name="sPrinterName">The name of the installed printer that will receive the document.</param>
		/// <param name="sDocumentName">A name applied to the PostScript document for spooling purposes.</param>
		/// <param name="rgbPsData">The PostScript document to send, in bytes.</param>
		/// <returns>True: The document was sent without error.</returns>
		/// <remarks>
		/// This method is being kept in along with PrintDocument() which passes a ByteArray.
		/// </remarks>
		static public bool PrintDocument(
			string sGhostscriptFolder,
			string sPrinterName,
			string sDocumentName, 
			byte[] rgbPsData)
		{
			// The Ghostscript executable lives under a configured subfolder of the given install
			// folder, so both values must agree or process start fails and false is returned.
			string sSubFolder = Properties.Settings.Default.GhostscriptRelative;
			string sCommand = System.IO.Path.Combine(sGhostscriptFolder, String.Format(@"{0}\bin\gswin32c.exe", sSubFolder));
			Common.ErrorLog.AddError(Common.ErrorSeverity.Low, String.Format("PS2PRN\r\n\tCommand = {0}\r\n\tPrinter = {1}", sCommand, sPrinterName));
			// This PostScript prologue is written ahead of the document so Ghostscript renders to
			// the named Windows printer through the mswinpr2 device; names are escaped so a
			// parenthesis or backslash cannot end the string literal early.
			byte[] rgbPrinterCommand = System.Text.Encoding.UTF8.GetBytes(String.Format("\r\n<<\r\n\t/OutputFile (%printer%{0})\r\n\t/OutputDevice /mswinpr2\r\n\t/NoCancel true\r\n\t/UserSettings << /DocumentName ({1}) >>\r\n>> setpagedevice\r\n", EscapePostScriptString(sPrinterName), EscapePostScriptString(sDocumentName)));

			try
			{
				// The trailing "-" makes Ghostscript read the program from standard input, which
				// is why the prologue and document are piped in below rather than passed as a
				// file.
				string sParameters = String.Join(
					" ",
					"-dBATCH",
					"-dNOPAUSE",
					"-dQUIET",
					"-dNoCancel",
					"-dNODISPLAY",
					"-dSTRICT",
					"-");

				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sCommand, sParameters);
				psi.UseShellExecute = false;
				psi.RedirectStandardInput = true;
				psi.CreateNoWindow = true;

				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(psi))
				{
					// Send the command to simulate printing - already called CreateProcess
					process.StandardInput.BaseStream.Write(rgbPrinterCommand, 0, rgbPrinterCommand.Length);
					// Order matters: the setpagedevice prologue must reach Ghostscript before any
					// page of the document is drawn.
					process.StandardInput.BaseStream.Write(rgbPsData, 0, rgbPsData.Length);
					process.StandardInput.Flush();
					// Closing stdin signals end of input; without it Ghostscript would wait for
					// more data and the call would run into the timeout.
					process.StandardInput.Close();

					// A timeout leaves the process running and returns false; only an exit code of
					// 0 within the time counts as success.
					if (process.WaitForExit(Properties.Settings.Default.GhostscriptTimeoutMS) && process.ExitCode == 0)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Common.ErrorLog.AddError(Common.ErrorSeverity.Exception, String.Format("The following error occurred while forwarding the document to the selected printer ({0}): {1}", sCommand, ex.ToString()));
			}

			return false;
		}

		/// <summary>
		/// Escapes the characters that would end or alter a PostScript string literal.
		/// </summary>
		private static string EscapePostScriptString(string s)
		{
			// A null name becomes an empty PostScript string instead of throwing.
			if (s == null)
			{
				return String.Empty;
			}
			// Backslashes are doubled first; doing it after the parenthesis replacements would
			// double the escapes just added.
			return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
		}

        /// <summary>
        /// Win32 spooler and GDI entry points and the escape codes used to probe PostScript
        /// support.
        /// </summary>
        private class API
        {
			public const uint PRINTER_ACCESS_USE = 0x00000008;

			public const int GETTECHNOLOGY = 20;

			public const int QUERYESCSUPPORT = 8;
			public const int POSTSCRIPT_PASSTHROUGH = 4115;			/* best performance most users           */
			public const int ENCAPSULATED_POSTSCRIPT = 4116;		
			public const int POSTSCRIPT_IDENTIFY = 4117;			/* Document formatted for Apple II or Macintosh docs                */
			public const int POSTSCRIPT_INJECTION = 4118;           /* escape installations that are professional prepress operations
																	 * bypasses the standard Windows ICM color management system    
																	 * communicates Job Description Files(JDF) embedded in PostScript  */
			public const int POSTSCRIPT_DATA = 37;					/* PostScript code that the application is sending directly to the printer.
																	 * If the printer driver does not recognize any other escape in the Escape function,
																	 * it passes the print job directly to the printer without changing it.             
																	 * configured to receive print jobs in a raw datatype,
																	 * you can use the POSTSCRIPT_DATA escape to send PostScript code directly to the printer.  */
			public const int POSTSCRIPT_IGNORE = 38;


			[DllImport("winspool.drv", EntryPoint="OpenPrinter", SetLastError=true, CharSet=CharSet.Auto)]
			public static extern Int32 OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string pPrinterName,out IntPtr hPrinter, ref PRINTER_DEFAULTS pDefault);

			/// <summary>
			/// The ANSI entry point is named explicitly so it matches DOC_INFO_1, whose strings are
			/// marshalled as LPStr.
			/// </summary>
			[DllImport("winspool.drv", EntryPoint="StartDocPrinterA", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
			public static extern Int32 StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOC_INFO_1 di);

			[DllImport("winspool.drv", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
			public static extern Int32 WritePrinter(IntPtr hPrinter, Byte[] pBytes, Int32 dwCount, out Int32 dwWritten);

			[DllImport("winspool.drv", SetLastError=true, CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
			public static extern Int32 EndDocPrinter(IntPtr hPrinter);

			[DllImport("winspool.drv")]
			public static extern Int32 ClosePrinter(IntPtr hPrinter);

			[DllImport("gdi32.dll")]
			public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);
			
			[DllImport("gdi32.dll")]
			public static extern bool DeleteDC(IntPtr hdc);
			
			[DllImport("gdi32.dll")]
			public static extern int ExtEscape(IntPtr hdc, int nEscape, int cbInput, IntPtr lpszInData, int cbOutput, [Out] StringBuilder lpszOutData); 
			

			/// <summary>
			/// Field order must match the native PRINTER_DEFAULTS layout; null pointers leave
			/// datatype and device mode at the printer defaults.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public struct PRINTER_DEFAULTS
			{
				public IntPtr pDatatype;
				public IntPtr pDevMode;
				public uint DesiredAccess;
			}

			/// <summary>
			/// Declared as a class so it is passed by reference as the pointer StartDocPrinter
			/// expects.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public class DOC_INFO_1
			{
				[MarshalAs(UnmanagedType.LPStr)]
				public string pDocName;
				[MarshalAs(UnmanagedType.LPStr)]
				public string pOutputFile;
				[MarshalAs(UnmanagedType.LPStr)]
				public string pDataType;
			}
		}

		/// <summary>
		/// Sends information to a printer using bytes.
		/// </summary>
		/// <param name="sPrinterName">The name of the printer.</param>
		/// <param name="sDocumentName">The name of the printing document.</param>
		/// <param name="rgbContent">The printing document.</param>
		static public void PrintDocument(string sPrinterName, string sDocumentName, byte[] rgbContent)
		{
			IntPtr hPrinter;	// The printer handle.

			// Open the printer
			API.PRINTER_DEFAULTS d = new API.PRINTER_DEFAULTS();
			// Use access is enough to submit jobs; administrative rights are not requested.
			d.DesiredAccess = API.PRINTER_ACCESS_USE;

			// Failure of each spooler step raises its own exception type so the caller can tell
			// which step failed.
			if (API.OpenPrinter(sPrinterName, out hPrinter, ref d) == 0)
			{
				throw new PrinterNotOpenedException();
			}

			try
			{
				API.DOC_INFO_1 di = new API.DOC_INFO_1();
				di.pDocName = sDocumentName; 
				// RAW tells the spooler to pass the bytes to the printer unchanged, with no driver
				// rendering.
				di.pDataType = "RAW";	// Assume PostScript, but RAW is also valid if not.
			    di.pOutputFile = String.Empty;		

				if (API.StartDocPrinter(hPrinter, 1, di) == 0)
				{
					throw new StartDocPrinterException();
				}

				try
				{
					int dwWritten; 
					// Only the success flag is checked; a short write where dwWritten is less than
					// the array length is not treated as an error.
					if (API.WritePrinter(hPrinter, rgbContent, rgbContent.Length, out dwWritten) == 0)
					{
						throw new WritePrinterException();
					}
				}
				finally
				{
					// EndDocPrinter runs even when the write fails, so the job is closed before
					// the handle is released.
					API.EndDocPrinter(hPrinter);
				}
			}
			finally
			{
				// The handle from OpenPrinter is always closed, including after a StartDocPrinter
				// failure.
				API.ClosePrinter(hPrinter);
			}
		}

		/// <summary>
		/// Analyzes the printer to see if it supports PostScript.
		/// </summary>
		/// <param name="sPrinterName">The name of the printer to test.</param>
		/// <returns>True: The printer supports at least one PostScript escape.</returns>
		static public bool DoesPrinterSupportPostScript(string sPrinterName)
		{
			// This is a definitive list of all escapes the PostScript printing application can use.
			// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/prnmgr/prnmgr/postscript_printer_control.asp
			List<int> lstPostScriptEscapes = new List<int>();
			lstPostScriptEscapes.Add(API.POSTSCRIPT_PASSTHROUGH);
			lstPostScriptEscapes.Add(API.ENCAPSULATED_POSTSCRIPT);
			lstPostScriptEscapes.Add(API.POSTSCRIPT_IDENTIFY);
			lstPostScriptEscapes.Add(API.POSTSCRIPT_INJECTION);
			lstPostScriptEscapes.Add(API.POSTSCRIPT_DATA);
			lstPostScriptEscapes.Add(API.POSTSCRIPT_IGNORE);

			// These variables are unmanaged and need to be released.
			IntPtr pPrinter = IntPtr.Zero;
			IntPtr ptrPostScript = IntPtr.Zero;

			try
			{
				// Open a printer device.
				pPrinter = API.CreateDC(null, sPrinterName, null, IntPtr.Zero);

				// Query escape support.
				int cbInput = sizeof(int);
				ptrPostScript = Marshal.AllocCoTaskMem(cbInput);
                Marshal.WriteInt32(ptrPostScript, API.GETTECHNOLOGY);
				// The first query asks whether the driver answers QUERYESCSUPPORT at all, using
				// GETTECHNOLOGY as the probe; 0 means the driver cannot be asked, so the loop is
				// skipped.
				int iSupport = API.ExtEscape(pPrinter, API.QUERYESCSUPPORT, cbInput, ptrPostScript, 0, null);

				// 0 == Not supported.
				if (iSupport == 0)
				{
					return false;
				}

				// Rotate through each of the PostScript escapes to determine if this printer driver supports
				// any of them.
				foreach(int iEscape in lstPostScriptEscapes)
				{
                    // The same 4-byte buffer is reused for each escape code; a non-zero reply for
                    // any one is enough to report support.
                    Marshal.WriteInt32(ptrPostScript, iEscape);
					if (API.ExtEscape(pPrinter, API.QUERYESCSUPPORT, cbInput, ptrPostScript, 0, null) != 0)
					{
						return true;
					}
				}
			}
		    finally
            {
				// The DC and buffer are released on every path, including the early returns inside
				// the try.
				if (pPrinter != IntPtr.Zero)
				{
					API.DeleteDC(pPrinter);
				}

				if (ptrPostScript != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrPostScript);
				}
			}

			return false; // no PostScript support.
		}

		public class PrinterNotOpenedException : Exception 
		{
			public PrinterNotOpenedException() : base()
			{
			}
		};
		public class StartDocPrinterException : Exception 
		{
			public StartDocPrinterException() : base()
			{
			}
		};
		public class WritePrinterException : Exception 
		{
			public WritePrinterException() : base()
			{
			}
		};
	}
}
