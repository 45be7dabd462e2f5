using System;
using System.IO;
using Ionic.Zlib;

namespace LANNERIX.Client.PIC.Business
{
	/// <summary>
	/// Deflate compression helpers and the external tools that turn PostScript into PDF and PDF
	/// into text.
	/// </summary>
	public class PS
	{
		private const int kBufferSize = 5000;

		/// <summary>
		/// Runs the passed in rgbCompressed of bytes
		/// through deflate decompression.
		/// </summary>
		/// <remarks>This will throw an exception if the data value cannot be
		/// deflate decompressed.</remarks>
		public static byte[] UncompressData(byte[] rgbCompressed)
		{
			return UncompressData(rgbCompressed, CompressionLevel.Default);
		}

		/// <summary>
		/// Runs the passed in rgbCompressed of bytes
		/// through deflate decompression.
		/// </summary>
		/// <remarks>This will throw an exception if the data value cannot be
		/// deflate decompressed.</remarks>
		public static byte[] UncompressData(byte[] rgbCompressed, CompressionLevel cl)
		{
			// The compressed length is only a starting capacity; the stream grows as decompressed
			// data exceeds it.
			int iMaxInitialUnzipSize = rgbCompressed.Length;
			using (MemoryStream msCompressed = new MemoryStream(rgbCompressed))
			{
				using (MemoryStream msUncompressed = new MemoryStream(iMaxInitialUnzipSize))
				{
					using (DeflateStream zipStream = new DeflateStream(msCompressed, CompressionMode.Decompress, cl))
					{
						byte[] buffer = new byte[kBufferSize];
						// Reads continue until Read returns 0, so output of any size is collected
						// 5000 bytes at a time.
						int iRead = zipStream.Read(buffer, 0, kBufferSize);
						while (iRead > 0)
						{
							msUncompressed.Write(buffer, 0, iRead);
							iRead = zipStream.Read(buffer, 0, kBufferSize);
						}
					}
					return msUncompressed.ToArray();
				}
			}
		}

		/// <summary>
		/// Compresses the raw content using deflate compression.
		/// </summary>
		/// <param name="rgbUncompressed">The uncompressed content</param>
		/// <returns>A byte array of the compressed content</returns>
		public static byte[] CompressData(byte[] rgbUncompressed)
		{
			return CompressData(rgbUncompressed, CompressionLevel.Default);
		}

		/// <summary>
		/// Compresses the raw content using deflate compression.
		/// </summary>
		/// <param name="rgbUncompressed">The uncompressed content</param>
		/// <returns>A byte array of the compressed content</returns>
		public static byte[] CompressData(byte[] rgbUncompressed, CompressionLevel cl)
		{
			int size = rgbUncompressed.Length;
			using (MemoryStream msCompressed = new MemoryStream(size))
			{
				// The final true leaves msCompressed open after the deflate stream is disposed;
				// disposing the deflate stream first flushes the last block, so ToArray must come
				// after that using block.
				using (DeflateStream zipStream = new DeflateStream(msCompressed, CompressionMode.Compress, cl, true))
				{
					zipStream.Write(rgbUncompressed, 0, size);
				}
				return msCompressed.ToArray();
			}
		}

		/// <summary>
		/// Use Ghostscript to generate a PDF document from a PostScript file.
		/// </summary>
		/// <param name="sGhostscriptFolder">The installation directory of Ghostscript.</param>
		/// <param name="sPsPathname">The full pathname of the PostScript file.</param>
		/// <param name="sPdfPathname">The full pathname of the PDF file.</param>
		/// <returns>True: The process took place without error.</returns>
		static public bool GeneratePdfFromPs(string sGhostscriptFolder, string sPsPathname, string sPdfPathname)
		{
			string sSubFolder = Properties.Settings.Default.GhostscriptRelative;
			// The lib folder and fonts folder are joined with ';' into one include path for
			// Ghostscript.
			string sLib = System.IO.Path.Combine(sGhostscriptFolder, String.Format(@"{0}\lib", sSubFolder));
			string sFonts = System.IO.Path.Combine(sGhostscriptFolder, @"fonts");
			string sCommand = System.IO.Path.Combine(sGhostscriptFolder, String.Format(@"{0}\bin\gswin32c.exe", sSubFolder));

			Common.ErrorLog.AddError(Common.ErrorSeverity.Low, String.Format("PS2PDF\r\n\tCommand = {0}\r\n\tOuput = {1}", sCommand, sPdfPathname));

			try
			{
				// Paths are quoted so spaces survive, but a path containing a double quote would
				// break the command line.
				string sParameters = String.Join(
					" ", 
					String.Format("-I\"{0};{1}\"", sLib, sFonts),
					"-sDEVICE=pdfwrite",
					"-r600",
					"-dBATCH",
					"-dNOPAUSE",
					"-dSAFER",
                    "-sPAPERSIZE=letter",
                    "-dMaxSubsetPct=100",
					"-dSTRICT",
					"-dSubsetFonts=true",
					"-dEmbedAllFonts=true",
					String.Format("-sOutputFile=\"{0}\"", sPdfPathname), 
					String.Format("\"{0}\"", sPsPathname));

				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sCommand, sParameters);
				psi.UseShellExecute = false;
				psi.CreateNoWindow = true;

				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(psi))
				{
					// Success means the process exited within the timeout with an exit code of 0.
					if (process.WaitForExit(Properties.Settings.Default.GhostscriptTimeoutMS) && process.ExitCode == 0)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Common.ErrorLog.AddError(Common.ErrorSeverity.Exception, String.Format("The following error occurred while generating a PDF from the printed document ({0}): {1}", sCommand, ex.ToString()));
			}

			return false;
		}

		/// <summary>
		/// Extract the text from a PDF file.
		/// </summary>
		/// <param name="sApplicationFolder">The root of the application folder.</param>
		/// <param name="sPdfPathname">The full pathname of the PDF file.</param>
		/// <param name="sTextPathname">The full pathname of the TXT file.</param>
		/// <returns>True: The process took place without error.</returns>
		static public bool ParseTextFromPdf(string sApplicationFolder, string sPdfPathname, string sTextPathname)
		{
			// We'll assume for now that this tool will always be copied to the installation folder.
			string sCommand = System.IO.Path.Combine(sApplicationFolder, "pdftotext.exe");

			Common.ErrorLog.AddError(Common.ErrorSeverity.Low, String.Format("PS2TXT\r\n\tCommand = {0}\r\n\tOutput File = {1}", sCommand, sTextPathname));

			try
			{
				string sParameters = String.Join(
					" ",
					String.Format("-{0}", Properties.Settings.Default.PdfToTextMode),
					String.Format("\"{0}\"", sPdfPathname), 
					String.Format("\"{0}\"", sTextPathname));

				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sCommand, sParameters);
				psi.UseShellExecute = false;
				psi.CreateNoWindow = true;

				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(psi))
				{
					if (process.WaitForExit(Properties.Settings.Default.PdfToTextTimeoutMS) && process.ExitCode == 0)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Common.ErrorLog.AddError(Common.ErrorSeverity.Exception, String.Format("The following error occurred while generating a text file from the printed document ({0}): {1}", sCommand, ex.ToString()));
			}

			return false;
		}
	}
}
