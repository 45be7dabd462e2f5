/*
 * Runs xUnit tests against a local PIC web service that a bash script under the stubs folder
 * starts and stops. StandInService is a class fixture: xUnit builds it once before the first test
 * in ServiceTests and disposes it after the last, so the service runs for the whole class. The
 * ServiceTests constructor runs before every test and copies the service address into the data
 * layer's settings. The tests cover practice-key checks through the static
 * SecurityService.Instance, sign-in by passcode, challenge answer and user token, refusals,
 * PostScript conversion to PDF and text, and referral flags from parsed text.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using iTextSharp.text.pdf;
using LANNERIX.Client.Common;
using LANNERIX.Client.Common.Security;
using LANNERIX.Client.PIC.Data;
using LANNERIX.Client.PIC.Data.WS_PIC;
using Xunit;

namespace LANNERIX.Client.PIC.Tests
{
	/// <summary>
	/// Starts the stand-in PIC web service (stubs/ws/service) before the service tests and stops it
	/// when they are done.
	/// </summary>
	public class StandInService : IDisposable
	{
		/// <summary>
		/// An empty argument leaves only the quoted script path on the bash command line, which
		/// starts the service.
		/// </summary>
		public StandInService() { Run(string.Empty); }

		public void Dispose() { Run("stop"); }

		private static void Run(string sArgument)
		{
			// The script path is quoted so that a folder with spaces stays one bash argument. The
			// argument after it is not quoted, so it must be a single word.
			using (Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(TestFiles.StubsFolder, "ws", "service") + "\" " + sArgument) { UseShellExecute = false }))
			{
				// Blocks until the script exits, so a failed start surfaces in the fixture.
				// Throwing there fails every test in the class.
				p.WaitForExit();
				if (p.ExitCode != 0)
				{
					throw new Exception("stubs/ws/service " + sArgument + " failed");
				}
			}
		}
	}

	/// <summary>
	/// Runs against the stand-in PIC web service (stubs/ws); its data file knows the practice
	/// PRACTICE-2011 and the user jdoe.
	/// </summary>
	public class ServiceTests : IClassFixture<StandInService>
	{
		private const string ksPracticeKey = "PRACTICE-2011";
		private readonly ISecurityService _Service = new LANNERIX.Client.PIC.Business.Security.SecurityService();

		public ServiceTests()
		{
			// Under Mono the settings read the test host's configuration, not this assembly's, so the
			// service address is read from this assembly's configuration and handed on here.
			ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
			// The address is read from this test assembly's config file. If that file lacks the
			// key, the lookup returns null and the constructor fails on .Value.
			LANNERIX.Client.PIC.Data.Properties.Settings.Default["PIC_Data_WS_PIC_Service"] =
				ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["PIC_Data_WS_PIC_Service"].Value;
		}

		[Fact]
		public void PracticeKeyIsCheckedThroughTheServiceLocator()
		{
			// Instance is static, so the service set here stays in place for any later test that
			// reads it.
			LANNERIX.Client.Common.SecurityService.Instance = _Service;

			Assert.True(ServerLoginInfo.IsValidPracticeKey(ksPracticeKey));
			Assert.False(ServerLoginInfo.IsValidPracticeKey("PRACTICE-0000"));
		}

		[Fact]
		public void ChallengeAnswerThenUserTokenSignIn()
		{
			IChallengeResponse cr = _Service.GetChallengeToken("PIC", ksPracticeKey, "jdoe", "pass1234", "signature");
			Assert.Equal("What is the name of your first pet?", cr.ChallengeQuestion);

			// Uses the challenge token from the first step together with the answer to its
			// question.
			ISecurityResponse sr = _Service.GetSecurityTokenFromChallengeToken("PIC", ksPracticeKey, "jdoe", cr.ChallengeToken, "Rex", "signature");
			Assert.False(string.IsNullOrEmpty(sr.SecurityToken));
			Assert.Equal("Jane Doe", sr.UserName);
			Assert.Contains(ProgramOption.ReferralService.ToString(), sr.ProgramOptionList);
			Assert.Equal("1.0.0.0", sr.ApplicationVersion.RequiredVersion);

			ISecurityResponse srAgain = _Service.GetSecurityTokenFromUserToken("PIC", ksPracticeKey, "jdoe", sr.UserToken, "signature");
			Assert.Equal("Jane Doe", srAgain.UserName);
			// A second sign-in with the user token issues a fresh security token.
			Assert.NotEqual(sr.SecurityToken, srAgain.SecurityToken);
		}

		[Fact]
		public void WrongPasscodeAnswerOrTokenIsRefused()
		{
			// A wrong passcode yields null rather than an exception.
			Assert.Null(_Service.GetChallengeToken("PIC", ksPracticeKey, "jdoe", "wrong", "signature"));

			IChallengeResponse cr = _Service.GetChallengeToken("PIC", ksPracticeKey, "jdoe", "pass1234", "signature");
			Assert.Null(_Service.GetSecurityTokenFromChallengeToken("PIC", ksPracticeKey, "jdoe", cr.ChallengeToken, "cat", "signature"));
			Assert.Null(_Service.GetSecurityTokenFromUserToken("PIC", ksPracticeKey, "jdoe", "not-a-token", "signature"));
		}

		[Fact]
		public void PostScriptComesBackAsPdfAndText()
		{
			PostScriptData psd = PostScriptData.ProcessPostScript(ksPracticeKey, "Letter", "jdoe", TestFiles.MakePostScript("Patient: Jane Roe", "Refer to: Dr. Who"));

			Assert.Equal(MethodStatus.Ok, psd.MethodStatus);
			// Two pages, because MakePostScript ends each argument with showpage.
			Assert.Equal(2, new PdfReader(psd.PdfContent).NumberOfPages);
			Assert.Contains("Patient: Jane Roe", psd.TextContent);
			Assert.Contains("Refer to: Dr. Who", psd.TextContent);
			Assert.False(string.IsNullOrEmpty(psd.ExtractionCode));
		}

		[Fact]
		public void ParsedTextTellsWhetherAReferralCanBeMadeOrSent()
		{
			// Only a compressed PDF header, not a full document, so the call is not expected to
			// need a complete PDF.
			byte[] rgbPdf = Compression.CompressData(Encoding.ASCII.GetBytes("%PDF-1.4"));

			ParsedTextData full = ParsedTextData.ProcessParsedText(ksPracticeKey, "Letter", "jdoe", rgbPdf, "Patient: Jane Roe\nDOB: 01/02/1970\nRefer to: Dr. Who\n");
			Assert.Equal(MethodStatus.Ok, full.MethodStatus);
			Assert.True(full.CanCreateReferral);
			Assert.True(full.CanSubmitReferral);
			Assert.False(string.IsNullOrEmpty(full.ExtractionCode));

			// A patient line alone is enough to create a referral but not to submit one.
			ParsedTextData patientOnly = ParsedTextData.ProcessParsedText(ksPracticeKey, "Letter", "jdoe", rgbPdf, "Patient: Jane Roe\n");
			Assert.True(patientOnly.CanCreateReferral);
			Assert.False(patientOnly.CanSubmitReferral);

			// A null PDF with empty text still returns Ok, with no referral possible.
			ParsedTextData none = ParsedTextData.ProcessParsedText(ksPracticeKey, "Letter", "jdoe", null, string.Empty);
			Assert.Equal(MethodStatus.Ok, none.MethodStatus);
			Assert.False(none.CanCreateReferral);
		}
	}
}
