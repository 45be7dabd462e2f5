using System;
using System.IO;

namespace LANNERIX.Client.Common
{
	public enum ErrorSeverity
	{
		Information,
		Notification,
		Low,
		Normal,
		Middle,
		Warning,
		DefectWarning,
		Error,
		Exception,
		DefectException,
		Severe,
		Critical
	}

	/// <summary>
	/// Appends timestamped entries to the application's log file.
	/// </summary>
	public class ErrorLog
	{
		private static readonly object _lock = new object();

		public static string LogFilePath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LANNERIX", "Error.log"); }
		}

		/// <summary>
		/// Logging never throws; an entry that cannot be written is lost.
		/// </summary>
		public static void AddError(ErrorSeverity es, string sMessage)
		{
			try
			{
				lock (_lock)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
					File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, es, sMessage, Environment.NewLine));
				}
			}
			catch { }
		}
	}
}
