using System;
using System.IO;
using System.Reflection;
using System.Text;
using LANNERIX.Client.PIC.Business;

namespace LANNERIX.Client.PIC.Tests
{
	/// <summary>
	/// The stand-ins' folders, and PostScript and PDF files made through them for the tests.
	/// </summary>
	internal static class TestFiles
	{
		public static string StubsFolder
		{
			get
			{
				string sFolder = Path.GetDirectoryName(new Uri(typeof(TestFiles).Assembly.CodeBase).LocalPath);
				while (!Directory.Exists(Path.Combine(sFolder, "stubs")))
				{
					sFolder = Path.GetDirectoryName(sFolder);
				}
				return Path.Combine(sFolder, "stubs");
			}
		}

		public static string GhostscriptFolder { get { return Path.Combine(StubsFolder, "gs"); } }

		public static string PdfToTextFolder { get { return Path.Combine(StubsFolder, "pdftotext"); } }

		/// <summary>
		/// PostScript that prints each of the lines on a page of its own.
		/// </summary>
		public static string MakePostScript(params string[] rgsPages)
		{
			StringBuilder sb = new StringBuilder("%!PS-Adobe-3.0\n/Helvetica findfont 12 scalefont setfont\n");
			foreach (string sPage in rgsPages)
			{
				int y = 720;
				foreach (string sLine in sPage.Split('\n'))
				{
					sb.AppendFormat("72 {0} moveto ({1}) show\n", y, sLine);
					y -= 16;
				}
				sb.Append("showpage\n");
			}
			return sb.ToString();
		}

		public static string TempPath(string sExtension)
		{
			return TemporaryFile.GetTempFilename(sExtension);
		}

		/// <summary>
		/// A PDF made by PS.GeneratePdfFromPs through the Ghostscript stand-in.
		/// </summary>
		public static byte[] MakePdf(params string[] rgsPages)
		{
			string sPs = TempPath("ps");
			string sPdf = TempPath("pdf");
			File.WriteAllText(sPs, MakePostScript(rgsPages));
			try
			{
				if (!PS.GeneratePdfFromPs(GhostscriptFolder, sPs, sPdf))
				{
					throw new Exception("Ghostscript did not finish");
				}
				return File.ReadAllBytes(sPdf);
			}
			finally
			{
				File.Delete(sPs);
				File.Delete(sPdf);
			}
		}

		/// <summary>
		/// A PDF object holding the given content, as a finished conversion leaves it.
		/// </summary>
		public static PDF PdfWithContent(byte[] rgbContent)
		{
			PDF pdf = new PDF();
			typeof(PDF).GetField("_PDFContent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pdf, rgbContent);
			return pdf;
		}
	}
}
