/*
 * Runs the printer setup and printing code against a spooler whose state lives in the folder that
 * PIC_SPOOLER_DIR names. xUnit creates a new instance for each test, so the field's GUID gives
 * each test its own folder. Install adds the parts in a fixed order (monitor, port, registry info,
 * driver, then the two printers), and the uninstall test removes them in reverse.
 */
using System;
using System.IO;
using System.Text;
using LANNERIX.Client.PIC.Business;
using LANNERIX.Client.PIC.Printer;
using Xunit;

namespace LANNERIX.Client.PIC.Tests
{
	/// <summary>
	/// Runs Config and Print against the spooler stand-in (stubs/winspool), each test with a new
	/// spooler state folder.
	/// </summary>
	public class PrinterTests
	{
		private readonly string _SpoolerFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		public PrinterTests()
		{
			Environment.SetEnvironmentVariable("PIC_SPOOLER_DIR", _SpoolerFolder);
		}

		private static void Install()
		{
			// Each step passes LastError as the assert message, so a failing step reports the
			// spooler's error text.
			Assert.True(Config.AddMonitor(), Config.LastError);
			Assert.True(Config.AddPort(), Config.LastError);
			Assert.True(Config.UpdateRegistryInfo(), Config.LastError);
			Assert.True(Config.AddPrinterDriver(), Config.LastError);
			Assert.True(Config.AddPicPrinter(), Config.LastError);
			Assert.True(Config.AddRedirectedPrinter(), Config.LastError);
		}

		[Fact]
		public void InstallThenUninstallEveryPart()
		{
			Install();
			// Adding the monitor again after install still succeeds, so an existing monitor is not
			// an error.
			Assert.True(Config.AddMonitor(), Config.LastError);

			Assert.True(Config.IsMonitorInstalled);
			Assert.True(Config.IsPortInstalled);
			Assert.True(Config.IsPrinterDriverInstalled);
			Assert.True(Config.IsPicPrinterInstalled);
			Assert.True(Config.IsRedirectedPrinterInstalled);
			Assert.Equal("Point of Care", Config.GetPrinterName(PrinterSource.PicPrinter));
			Assert.Equal("PC Liaison Gateway Printing", Config.GetPrinterName(PrinterSource.RedirectedPrinter));

			Assert.True(Config.DeleteRedirectedPrinter(), Config.LastError);
			Assert.True(Config.DeletePicPrinter(), Config.LastError);
			Assert.True(Config.DeletePrinterDriver(), Config.LastError);
			Assert.True(Config.DeletePort(IntPtr.Zero), Config.LastError);
			Assert.True(Config.DeleteMonitor(), Config.LastError);

			Assert.False(Config.IsMonitorInstalled);
			Assert.False(Config.IsPortInstalled);
			Assert.False(Config.IsPrinterDriverInstalled);
			Assert.False(Config.IsPicPrinterInstalled);
			Assert.False(Config.IsRedirectedPrinterInstalled);
		}

		[Fact]
		public void AFailingCallFillsLastError()
		{
			// Nothing is installed in a new spooler folder, so adding the printer fails on its
			// unknown port; LastError then holds the error code and its message.
			Assert.False(Config.AddPicPrinter());
			Assert.Equal("Error code 1796: The specified port is unknown.", Config.LastError);

			Assert.False(Config.DeleteMonitor());
			Assert.StartsWith("Error code 3000", Config.LastError);
		}

		[Fact]
		public void ADocumentIsPrintedRawToAPostScriptPrinter()
		{
			Install();
			byte[] rgbJob = Encoding.ASCII.GetBytes(TestFiles.MakePostScript("Forwarded"));

			Assert.True(Print.DoesPrinterSupportPostScript("Point of Care"));
			Assert.False(Print.DoesPrinterSupportPostScript("No Such Printer"));

			Print.PrintDocument("Point of Care", "Letter", rgbJob);
			// The printer's job file holds exactly the bytes sent, so the document goes out raw.
			Assert.Equal(rgbJob, File.ReadAllBytes(Path.Combine(_SpoolerFolder, "printers", "Point of Care", "job")));
			// An unknown printer name throws PrinterNotOpenedException.
			Assert.Throws<Print.PrinterNotOpenedException>(() => Print.PrintDocument("No Such Printer", "Letter", rgbJob));

			// Ghostscript rejects a document that is not PostScript and exits with an error.
			Assert.False(Print.PrintDocument(TestFiles.GhostscriptFolder, "Point of Care", "Letter", Encoding.ASCII.GetBytes("not postscript")));
		}
	}
}
