/*
 * Tests the client's business layer: formatting and parsing of phone numbers, SSNs, TINs and
 * addresses; carrying a print job's details through command-line arguments and console input;
 * turning PostScript into PDF and text with external tools, and merging PDFs; and reading and
 * updating the practice key in a config file, plus the setup context file. The classes share no
 * state of their own, but DocumentTests writes process-wide environment variables that later tests
 * in the same process still see, and the PDF and config tests write temporary files and delete
 * them before they end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using iTextSharp.text.pdf;
using LANNERIX.Client.PIC.Business;
using LANNERIX.Client.PIC.Business.Setup;
using Xunit;

namespace LANNERIX.Client.PIC.Tests
{
	public class FormatterTests
	{
		[Fact]
		public void FormatsPhoneSsnAndTin()
		{
			// GetPhone strips the punctuation and spaces but keeps the x extension marker;
			// FormatPhone groups ten digits as 3-3-4 and seven as 3-4, and returns a five-digit
			// string unchanged.
			Assert.Equal("5551234567x12", Formatter.GetPhone("(555) 123-4567 x12"));
			Assert.Equal("555-123-4567 x12", Formatter.FormatPhone("5551234567x12"));
			Assert.Equal("123-4567", Formatter.FormatPhone("1234567"));
			Assert.Equal("12345", Formatter.FormatPhone("12345"));

			Assert.Equal("123456789", Formatter.GetSSN("123-45-6789"));
			// Only a full nine-digit SSN is accepted: eight digits give an empty string, not a
			// partial value.
			Assert.Equal(string.Empty, Formatter.GetSSN("123-45-678"));
			Assert.Equal("123-45-6789", Formatter.FormatSSN("123456789"));
			Assert.Equal("12345", Formatter.FormatSSN("12345"));
			Assert.Equal("12-3456789", Formatter.FormatTIN("123456789"));
			// A leading zero must survive formatting, which a conversion to a number would drop.
			Assert.Equal("012-34-5678", Formatter.FormatSSN("012345678"));
			Assert.Equal("01-2345678", Formatter.FormatTIN("012345678"));
		}

		[Fact]
		public void FormatsAddressAndCityStateZip()
		{
			Assert.Equal("1 Main St, Suite 2, Springfield, IL 62701", Formatter.FormatAddress("1 Main St", "Suite 2", "Springfield", "IL", "62701"));
			// Empty parts are dropped together with their separators, so only the street remains.
			Assert.Equal("1 Main St", Formatter.FormatAddress("1 Main St", "", "", "", ""));
			// Null, empty and whitespace-only parts are treated alike: each is dropped with its
			// separator, so the comma follows the city only when something comes after it.
			Assert.Equal("Springfield, 62701", Formatter.FormatCSZ("Springfield", null, "62701"));
			Assert.Equal("IL 62701", Formatter.FormatCSZ(" ", "IL", "62701"));
			Assert.Equal("Springfield, IL", Formatter.FormatCSZ("Springfield", "IL", ""));
		}

		/// <summary>
		/// Each row is one input shape: street with city, state and ZIP (a ZIP+4 is kept whole),
		/// city, state and ZIP alone, ZIP before state, city and state without a comma, and a lone
		/// state name of two words; parts not in the input come back as empty strings.
		/// </summary>
		[Theory]
		[InlineData("1 Main St, Springfield, IL 62701-1234", "1 Main St", "Springfield", "IL", "62701-1234")]
		[InlineData("Springfield, IL 62701", "", "Springfield", "IL", "62701")]
		[InlineData("62701, IL", "", "", "IL", "62701")]
		[InlineData("Springfield IL", "", "Springfield", "IL", "")]
		[InlineData("New Mexico", "", "", "New Mexico", "")]
		public void ParseAddressReadsEachPattern(string sFull, string sAddress, string sCity, string sState, string sZip)
		{
			Assert.True(Formatter.ParseAddress(sFull, out string a, out string c, out string s, out string z));
			Assert.Equal(new[] { sAddress, sCity, sState, sZip }, new[] { a, c, s, z });
		}

		[Fact]
		public void ParseAddressFailsOnTextWithoutAPattern()
		{
			// Concatenating the outs gives an empty string whether they are empty or null, so this
			// only checks that nothing was parsed out.
			Assert.False(Formatter.ParseAddress("Main Street 12", out string a, out string c, out string s, out string z));
			Assert.Equal(string.Empty, a + c + s + z);
		}
	}

	public class DocumentTests
	{
		[Fact]
		public void CommandLineCarriesThePrintMonitorsJob()
		{
			// CreateCommandLineArgs takes the job details from these environment variables;
			// setting one to null removes it, so the pipe argument comes out empty.
			Environment.SetEnvironmentVariable("MONITOR_PRINTER", "Point of Care");
			Environment.SetEnvironmentVariable("MONITOR_DOCNAME", "Letter.docx");
			Environment.SetEnvironmentVariable("MONITOR_USER", "jdoe");
			Environment.SetEnvironmentVariable("MONITOR_PIPENAME", null);

			string[] rgsArgs = Document.CreateCommandLineArgs("KEY1");
			// Only the last five arguments are compared, in the order printer, document, user,
			// pipe, launch key.
			Assert.Equal(new[] { "printer=Point of Care", "doc=Letter.docx", "user=jdoe", "pipe=", "launch=KEY1" }, rgsArgs.Skip(rgsArgs.Length - 5));

			// Extra arguments are appended: pipename=x leaves the pipe empty, so an unknown name
			// is ignored, and the later DOC= replaces doc=, so names match in any case and the
			// last value wins.
			Document.ProcessCommandLineArgs(rgsArgs.Concat(new[] { "pipename=x", "DOC=Second.docx" }), out string sPrinter, out string sDoc, out string sUser, out string sPipe, out string sLaunch);
			Assert.Equal("Point of Care", sPrinter);
			Assert.Equal("Second.docx", sDoc);
			Assert.Equal("jdoe", sUser);
			Assert.Equal(string.Empty, sPipe);
			Assert.Equal("KEY1", sLaunch);
		}

		[Fact]
		public void ConsoleInputWithoutAPipeIsMissingAndNotQueued()
		{
			int nBefore = Document.DocumentCount;
			// Created unset under the name passed as launch=, so WaitOne(0) returning true below
			// proves the call signalled this same named event without the test blocking.
			EventWaitHandle ewhLaunching = new EventWaitHandle(false, EventResetMode.ManualReset, "LAUNCH-NO-PIPE");

			Document doc = Document.ProcessConsoleInput(new[] { "printer=Point of Care", "doc=Letter", "pipe=", "launch=LAUNCH-NO-PIPE" });

			// The launching copy is released at once, as there is no print job to read.
			Assert.True(ewhLaunching.WaitOne(0));
			Assert.Equal(DocumentStatus.Missing, doc.DocumentStatus);
			Assert.True(doc.CompletedEvent.WaitOne(0));
			Assert.Equal("Point of Care", doc.PrinterName);
			// With no pipe the document is not registered: the count is unchanged and its key
			// looks up as null.
			Assert.Equal(nBefore, Document.DocumentCount);
			Assert.Null(Document.GetDocument(doc.DocumentKey));
		}
	}

	public class PdfTests
	{
		[Fact]
		public void PostScriptBecomesPdfAndTextThroughTheTools()
		{
			string sPs = TestFiles.TempPath("ps");
			string sPdf = TestFiles.TempPath("pdf");
			string sText = TestFiles.TempPath("txt");
			File.WriteAllText(sPs, TestFiles.MakePostScript("Patient: Jane Roe\nDOB: 01/02/1970"));

			Assert.True(PS.GeneratePdfFromPs(TestFiles.GhostscriptFolder, sPs, sPdf));
			// iTextSharp's PdfReader confirms that Ghostscript wrote a readable PDF of one page.
			Assert.Equal(1, new PdfReader(File.ReadAllBytes(sPdf)).NumberOfPages);
			Assert.True(PS.ParseTextFromPdf(TestFiles.PdfToTextFolder, sPdf, sText));
			string text = File.ReadAllText(sText);
			Assert.Contains("Patient: Jane Roe", text);
			Assert.Contains("DOB: 01/02/1970", text);

			foreach (string s in new[] { sPs, sPdf, sText })
			{
				File.Delete(s);
			}

			// A tool that exits with an error, here on a missing input file, is a failure.
			Assert.False(PS.GeneratePdfFromPs(TestFiles.GhostscriptFolder, sPs, sPdf));
			Assert.False(PS.ParseTextFromPdf(TestFiles.PdfToTextFolder, TestFiles.TempPath("pdf"), sText));
			// File.Delete does not throw on a missing file, so this removes anything the failed
			// run left and does nothing otherwise.
			File.Delete(sPdf);
		}

		[Fact]
		public void CombinePDFsAddsThePagesUp()
		{
			byte[] rgbOne = TestFiles.MakePdf("first");
			byte[] rgbTwo = TestFiles.MakePdf("second", "third");

			// Page counts add up: one page plus two gives three.
			byte[] rgbCombined = PDF.CombinePDFs(new List<PDF> { TestFiles.PdfWithContent(rgbOne), TestFiles.PdfWithContent(rgbTwo) });

			Assert.Equal(3, new PdfReader(rgbCombined).NumberOfPages);
			// Assert.Same checks reference identity, so a single PDF's bytes come back as the same
			// array, not a copy; an empty list gives an empty array.
			Assert.Same(rgbOne, PDF.CombinePDFs(new List<PDF> { TestFiles.PdfWithContent(rgbOne) }));
			Assert.Empty(PDF.CombinePDFs(new List<PDF>()));
		}
	}

	public class SetupTests
	{
		[Fact]
		public void ConfigFilePracticeKeyIsReadAndUpdated()
		{
			string sConfig = TestFiles.TempPath("config");
			// A minimal user-settings config whose section element is named by Settings.TypeName
			// and holds the PracticeKey setting.
			File.WriteAllText(sConfig, string.Format(
				"<?xml version=\"1.0\"?><configuration><userSettings><{0}><setting name=\"PracticeKey\" serializeAs=\"String\"><value>OLD-KEY</value></setting></{0}></userSettings></configuration>",
				LANNERIX.Client.Common.Settings.TypeName));

			Assert.Equal("OLD-KEY", ConfigFile.LoadPracticeKey(sConfig));
			Assert.True(ConfigFile.UpdatePracticeKey(sConfig, "NEW-KEY"));
			Assert.Equal("NEW-KEY", ConfigFile.LoadPracticeKey(sConfig));

			// With the file gone, loading gives an empty string instead of throwing, and updating
			// returns false.
			File.Delete(sConfig);
			Assert.Equal(string.Empty, ConfigFile.LoadPracticeKey(sConfig));
			Assert.False(ConfigFile.UpdatePracticeKey(sConfig, "NEW-KEY"));
		}

		[Fact]
		public void SetupContextFileIsWrittenReadBackAndRemoved()
		{
			// No path is passed to either call, so both use the same temp file; the second
			// ProcessTempFile finding nothing shows that the first one consumed it.
			ApplicationInfo.CreateSetupTempFile(@"C:\Program Files\PIC", "APP-KEY");

			ApplicationInfo.ProcessTempFile(out string sPath, out string sKey);
			Assert.Equal(@"C:\Program Files\PIC", sPath);
			Assert.Equal("APP-KEY", sKey);

			ApplicationInfo.ProcessTempFile(out sPath, out sKey);
			Assert.Equal(string.Empty, sPath + sKey);
		}
	}
}
