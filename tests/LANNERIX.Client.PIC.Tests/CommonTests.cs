/*
 * Tests shared client code: the program version check against the service's required version,
 * raw-deflate compression, reading a zip archive into memory, and saving and reloading client
 * login records through the user settings. The version test first runs a program that does nothing
 * through P2Program.RunApplication, and the login test changes the current culture around saving
 * and reloading.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using LANNERIX.Client.Common;
using Xunit;

namespace LANNERIX.Client.PIC.Tests
{
	public class CommonTests
	{
		/// <summary>
		/// A program that does nothing when run, so that P2Program keeps it as its instance.
		/// </summary>
		private class IdleProgram : P2Program
		{
			protected override void Run() { }
			protected override string GetAppName() { return "PIC"; }
			protected override System.Drawing.Icon GetMainIcon() { return null; }
			protected override string GetApplicationKey() { return "PIC"; }
			protected override void ShowInitialForm() { }
		}

		[Fact]
		public void ProgramVersionIsValidFromTheRequiredVersionOn()
		{
			P2Program.RunApplication(new IdleProgram());
			Assert.Equal(new Version(1, 0, 0, 0), typeof(IdleProgram).Assembly.GetName().Version);

			Func<string, bool> isValid = sRequired => P2Program.IsValidVersion(new LANNERIX.Client.PIC.Business.Security.ApplicationVersion(
				new LANNERIX.Client.PIC.Data.WS_PIC.ApplicationVersion { RequiredVersion = sRequired, LatestVersion = "2.0.0.0" }));
			Assert.True(isValid("0.9.5.0"));
			Assert.True(isValid("1.0.0.0"));
			Assert.False(isValid("1.0.0.1"));
		}

		[Fact]
		public void CompressionRoundTripsAsRawDeflate()
		{
			byte[] rgbData = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("%!PS-Adobe-3.0 showpage\n", 500)));
			// 500 copies of one line compress well, so the output must be shorter than the input.
			byte[] rgbCompressed = Compression.CompressData(rgbData, LANNERIX.Client.Common.CompressionLevel.BestCompression);

			Assert.True(rgbCompressed.Length < rgbData.Length);
			Assert.Equal(rgbData, Compression.UncompressData(rgbCompressed));

			// Raw deflate: the framework's DeflateStream, which reads no header, inflates it too.
			using (var ds = new System.IO.Compression.DeflateStream(new MemoryStream(rgbCompressed), System.IO.Compression.CompressionMode.Decompress))
			using (var ms = new MemoryStream())
			{
				ds.CopyTo(ms);
				Assert.Equal(rgbData, ms.ToArray());
			}
		}

		[Fact]
		public void ZipFileReadsEveryEntryIntoMemory()
		{
			byte[] rgbArchive;
			using (var zip = new Ionic.Zip.ZipFile())
			using (var ms = new MemoryStream())
			{
				zip.AddEntry("driver.dll", new byte[] { 1, 2, 3 });
				zip.AddEntry("driver.hlp", new byte[0]);
				zip.Save(ms);
				rgbArchive = ms.ToArray();
			}

			// The archive is built in memory with DotNetZip and passed as bytes. An entry with no
			// bytes comes back as an empty array, while a name not in the archive gives null, so
			// callers can tell the two apart.
			LANNERIX.Client.Common.ZipFile zf = new LANNERIX.Client.Common.ZipFile(rgbArchive);

			Assert.Equal(2, zf.Count);
			Assert.Equal(new byte[] { 1, 2, 3 }, zf.GetFile("driver.dll"));
			Assert.Empty(zf.GetFile("driver.hlp"));
			Assert.Null(zf.GetFile("missing.dll"));
		}

		[Fact]
		public void ClientLoginInfoIsSavedAndReadBackThroughTheSettings()
		{
			// Saved in one regional format, read back in another.
			CultureInfo ciBefore = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			ClientLoginInfo.SaveLoginInfo(new ClientLoginInfo("dated.user", "token-0", new DateTime(2026, 1, 31, 14, 5, 0)));
			ClientLoginInfo.SaveLoginInfo("first.user", "token-1");
			ClientLoginInfo.SaveLoginInfo("second.user", "token-2");
			// Saving first.user a second time leaves one record with the newer token, and makes it
			// the last login saved.
			ClientLoginInfo.SaveLoginInfo("first.user", "token-3");

			// Reload reads the saved user settings back, through the dictionary's XML.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			LANNERIX.Client.Common.Properties.Settings.Default.Reload();
			// The culture is restored before the asserts, so a failing assert cannot leave en-US
			// in place for other tests.
			CultureInfo.CurrentCulture = ciBefore;

			// The exact time must survive being saved under de-DE and read under en-US, so its
			// stored text cannot depend on the current culture.
			Assert.Equal(new DateTime(2026, 1, 31, 14, 5, 0), ClientLoginInfo.GetClientLoginInfoForOnlineID("dated.user").LastLoginDate);
			Assert.Equal("token-3", ClientLoginInfo.GetClientLoginInfoForOnlineID("first.user").UserToken);
			Assert.Equal("token-2", ClientLoginInfo.GetClientLoginInfoForOnlineID("second.user").UserToken);
			// An unknown online ID gives null, not an empty record.
			Assert.Null(ClientLoginInfo.GetClientLoginInfoForOnlineID("nobody"));
			Assert.Equal("first.user", ClientLoginInfo.GetLastClientLoginInfo().OnlineID);
		}
	}
}
