/*
 * Declares the spooler functions in winspool.drv and helpers in kernel32.dll, with the flag values
 * and structures they take. Nothing here holds state. Callers fill the structs and pass them by
 * reference, so field order, types and fixed sizes must match the native layout, or the spooler
 * reads the wrong offsets. The spooler functions that return int give nonzero on success and zero
 * on failure, leaving the error code as the thread's last error.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32.API
{
	/// <summary>
	/// The Windows print spooler (winspool.drv) and kernel32 functions, structures and constants
	/// that the printer setup calls, as the Windows API documents them (Unicode entry points).
	/// </summary>
	public class API
	{
		#region Constants

		/// <summary>
		/// Enum and Get calls report this when the buffer is too small; the usual pattern passes
		/// size zero, reads pcbNeeded, allocates that many bytes and calls again.
		/// </summary>
		public const uint ERROR_INSUFFICIENT_BUFFER = 122;
		public const uint ERROR_PRINTER_ALREADY_EXISTS = 1802;

		/// <summary>
		/// Bit flags for PRINTER_DEFAULTS.DesiredAccess that can be OR-ed; for example
		/// PRINTER_ACCESS_ADMINISTER | PRINTER_ACCESS_USE gives 0x0C.
		/// </summary>
		public enum PRINTER_ACCESS : uint
		{
			SERVER_ACCESS_ADMINISTER = 0x00000001,
			SERVER_ACCESS_ENUMERATE = 0x00000002,
			PRINTER_ACCESS_ADMINISTER = 0x00000004,
			PRINTER_ACCESS_USE = 0x00000008,
			STANDARD_RIGHTS_REQUIRED = 0x000F0000
		}

		public enum PROTOCOL : uint
		{
			PROTOCOL_RAWTCP_TYPE = 1,
			PROTOCOL_LPR_TYPE = 2
		}

		public enum PrintDriverVersion : uint
		{
			WIN2000_DRIVER = 3
		}

		public enum ValueType : uint
		{
			REG_SZ = 1
		}

		public enum FormatMessageFlags : uint
		{
			FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000
		}

		public enum PrintDriverDirectoryLevel : uint
		{
			DRIVER_DIRECTORY = 1
		}

		public enum MONITORLEVEL : uint
		{
			MONITOR_LEVEL_1 = 1,
			MONITOR_LEVEL_2 = 2
		}

		public enum DriversInfoLevel : uint
		{
			DRIVER_INFO_3_ID = 3
		}

		#endregion

		#region Structures

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct MONITOR_INFO_2
		{
			public string pName;
			public string pEnvironment;
			public string pDLLName;
		}

		/// <summary>
		/// Needs no CharSet because both pointers are raw; IntPtr.Zero in pDatatype and pDevMode
		/// keeps the printer's defaults.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PRINTER_DEFAULTS
		{
			public IntPtr pDatatype;
			public IntPtr pDevMode;
			public uint DesiredAccess;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct PORT_DATA_1
		{
			/// <summary>
			/// ByValTStr embeds a fixed character array inline; SizeConst counts characters
			/// including the terminating null, so a port name holds at most 63 characters and
			/// longer text is cut off.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string sztPortName;
			public uint dwVersion;
			public uint dwProtocol;
			public uint cbSize;
			public uint dwReserved;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
			public string sztHostAddress;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
			public string sztSNMPCommunity;
			public uint dwDoubleSpool;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
			public string sztQueue;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string sztIPAddress;
			/// <summary>
			/// These 540 bytes keep the following fields at their native offsets; changing the size
			/// shifts dwPortNumber and the SNMP fields.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 540)]
			public byte[] Reserved;
			public uint dwPortNumber;
			public uint dwSNMPEnabled;
			public uint dwSNMPDevIndex;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct DRIVER_INFO_3
		{
			public uint cVersion;
			public string pName;
			public string pEnvironment;
			public string pDriverPath;
			public string pDataFile;
			public string pConfigFile;
			public string pHelpFile;
			/// <summary>
			/// A multi-string: names separated by '\0' with an extra '\0' at the end, passed
			/// through because the string itself contains the nulls.
			/// </summary>
			public string pDependentFiles;
			public string pMonitorName;
			public string pDefaultDataType;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct PRINTER_INFO_2
		{
			public string pServerName;
			public string pPrinterName;
			public string pShareName;
			public string pPortName;
			public string pDriverName;
			public string pComment;
			public string pLocation;
			public IntPtr pDevMode;
			public string pSepFile;
			public string pPrintProcessor;
			public string pDatatype;
			public string pParameters;
			public IntPtr pSecurityDescriptor;
			public uint Attributes;
			public uint Priority;
			public uint DefaultPriority;
			public uint StartTime;
			public uint UntilTime;
			public uint Status;
			public uint cJobs;
			public uint AveragePPM;
		}

		#endregion

		#region winspool.drv

		/// <summary>
		/// Level 2 expects MONITOR_INFO_2, and the DLL named in pDLLName must already be in the
		/// system directory.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int AddMonitor(string pName, uint Level, ref MONITOR_INFO_2 pMonitors);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int EnumMonitors(string pName, uint Level, IntPtr pMonitors, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int DeleteMonitor(string pName, string pEnvironment, string pMonitorName);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

		[DllImport("winspool.drv", SetLastError = true)]
		public static extern int ClosePrinter(IntPtr hPrinter);

		/// <summary>
		/// Sends a named command with an input buffer to a port monitor through a handle from
		/// OpenPrinter; pdwStatus holds the monitor's own result, separate from the return value.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int XcvData(IntPtr hXcv, string pszDataName, IntPtr pInputData, uint cbInputData, IntPtr pOutputData, uint cbOutputData, out uint pcbOutputNeeded, out uint pdwStatus);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int DeletePort(string pName, IntPtr hWnd, string pPortName);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int AddPrinterDriver(string pName, uint Level, ref DRIVER_INFO_3 pDriverInfo);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int EnumPrinterDrivers(string pName, string pEnvironment, uint Level, IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int DeletePrinterDriver(string pName, string pEnvironment, string pDriverName);

		/// <summary>
		/// cbBuf is in bytes, not characters: a StringBuilder with capacity 260 is passed as 520.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int GetPrinterDriverDirectory(string pName, string pEnvironment, uint Level, StringBuilder pDriverDirectory, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// Returns the new printer's handle, or IntPtr.Zero on failure; a nonzero handle has to be
		/// released with ClosePrinter.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr AddPrinter(string pName, uint Level, ref PRINTER_INFO_2 pPrinter);

		[DllImport("winspool.drv", SetLastError = true)]
		public static extern int DeletePrinter(IntPtr hPrinter);

		/// <summary>
		/// GetPrinterData for a REG_SZ value; returns an error code, 0 on success.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "GetPrinterDataW", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
		public static extern uint GetPrinterDataString(IntPtr hPrinter, string pValueName, out uint pType, StringBuilder pData, uint nSize, out uint pcbNeeded);

		/// <summary>
		/// SetPrinterData for a REG_SZ value; returns an error code, 0 on success.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "SetPrinterDataW", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
		public static extern uint SetPrinterDataString(IntPtr hPrinter, string pValueName, uint Type, string pData, uint cbData);

		#endregion

		#region kernel32.dll

		/// <summary>
		/// uSize counts characters; the return is the path length, or the needed size if the buffer
		/// was too small, or 0 on failure.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern uint GetSystemDirectory(StringBuilder lpBuffer, uint uSize);

		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();

		/// <summary>
		/// With FORMAT_MESSAGE_FROM_SYSTEM and lpSource set to IntPtr.Zero, writes the system text
		/// for dwMessageId; nSize counts characters.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, uint nSize, IntPtr Arguments);

		/// <summary>
		/// Wow64Process comes back true for a 32-bit process on 64-bit Windows, where System32
		/// paths are redirected.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool IsWow64Process(IntPtr hProcess, [MarshalAs(UnmanagedType.Bool)] out bool Wow64Process);

		/// <summary>
		/// Turns off that redirection for the calling thread only; OldValue must be kept and handed
		/// to the revert call on the same thread.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool Wow64DisableWow64FsRedirection(ref IntPtr OldValue);

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool Wow64RevertWow64FsRedirection(IntPtr OldValue);

		#endregion
	}
}
