using System;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// Base of a LANNERIX program: keeps the running instance, its name, key and icon, and the
	/// current server login, and decides which form shows first.
	/// </summary>
	public abstract class P2Program
	{
		private static P2Program			_Instance = null;
		private static ServerLoginInfo		_ServerLoginInfo = null;

		public static P2Program Instance
		{
			get { return _Instance; }
		}

		public static string AppName
		{
			get { return _Instance.GetAppName(); }
		}

		public static string ApplicationKey
		{
			get { return _Instance.GetApplicationKey(); }
		}

		public static Icon MainIcon
		{
			get { return _Instance.GetMainIcon(); }
		}

		public static ServerLoginInfo ServerLoginInfo
		{
			get { return _ServerLoginInfo; }
		}

		public static bool IsAdministrator
		{
			get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
		}

		/// <summary>
		/// The shield that marks a command needing elevation.
		/// </summary>
		public Image ShieldIcon
		{
			get { return new Icon(SystemIcons.Shield, 16, 16).ToBitmap(); }
		}

		/// <summary>
		/// Keeps the program as the instance, carries the previous version's user settings over
		/// and runs it.
		/// </summary>
		public static void RunApplication(P2Program program)
		{
			_Instance = program;
			try
			{
				Settings.CheckForPreviousVersion(Properties.Settings.Default);
			}
			catch (Exception ex)
			{
				// Carrying settings over is not needed to run (Mono has no GetPreviousVersion).
				ErrorLog.AddError(ErrorSeverity.Warning, string.Format("The previous version's settings were not carried over: {0}", ex.ToString()));
			}
			program.Run();
		}

		/// <summary>
		/// True when this program's version is at least the version the service requires.
		/// </summary>
		public static bool IsValidVersion(IApplicationVersion av)
		{
			return _Instance.GetType().Assembly.GetName().Version >= new Version(av.RequiredVersion);
		}

		public static void BringToFront(IntPtr hWnd)
		{
			Form form = Control.FromHandle(hWnd) as Form;

			if (form != null)
			{
				if (form.WindowState == FormWindowState.Minimized)
				{
					form.WindowState = FormWindowState.Normal;
				}
				form.Activate();
			}
		}

		/// <summary>
		/// Keeps the login (null when nobody is signed in) and shows the program's initial form.
		/// </summary>
		public static void ShowInitialForm(ServerLoginInfo sli)
		{
			_ServerLoginInfo = sli;
			_Instance.ShowInitialForm();
		}

		protected abstract void Run();
		protected abstract string GetAppName();
		protected abstract Icon GetMainIcon();
		protected abstract string GetApplicationKey();
		protected abstract void ShowInitialForm();
	}
}
