// Stand-in for the vendor's PIC web service, whose client is LANNERIX.Client.PIC.Data/WS_PIC/
// Service.cs. Served on 127.0.0.1 by stubs/ws/service (see the README); it uses the Data assembly's
// WS_PIC types, so both ends read the same XML. Only the operations that the client's code calls.
//
// Its practices, users and program versions are in Data.xml beside it. What it issues (challenge,
// security and user tokens, extraction codes with their PDFs) it keeps in memory. The sign-in is
// plain: the DSA signatures the client sends are not checked.
//
// ProcessPostScript inflates the raw-deflate PostScript and turns it into a PDF with Debian's gs and
// into text with pdftotext.
//
// ParseReferralFromText reads the document's text line by line for "Patient: NAME", "DOB: DATE"
// and "Refer to: PROVIDER" (any case, any indent). A named patient makes CanCreateReferral true;
// all three make CanSubmitReferral true.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Xml;
using LANNERIX.Client.Common;
using WS = LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.StandIn
{
	[WebService(Namespace = Service.Ns)]
	[WebServiceBinding(Name = "ServiceSoap", Namespace = Service.Ns)]
	public class Service : WebService
	{
		public const string Ns = "https://www.vendor.example/PIC/2011/02/07";

		private static readonly object _lock = new object();
		private static Dictionary<string, string> _ChallengeTokens = new Dictionary<string, string>();
		private static Dictionary<string, string> _UserTokens = new Dictionary<string, string>();
		private static Dictionary<string, DateTime> _LastLogins = new Dictionary<string, DateTime>();
		private static Dictionary<string, byte[]> _Documents = new Dictionary<string, byte[]>();

		private XmlDocument _Data = null;

		/// <summary>
		/// The data file, read once a request.
		/// </summary>
		private XmlDocument Data
		{
			get
			{
				if (_Data == null)
				{
					_Data = new XmlDocument();
					_Data.Load(Server.MapPath("~/Data.xml"));
				}
				return _Data;
			}
		}

		private bool IsPractice(string sPracticeKey)
		{
			return sPracticeKey != null && Data.SelectSingleNode(string.Format("/pic/practice[@key={0}]", XPathLiteral(sPracticeKey))) != null;
		}

		private XmlElement GetUser(string sOnlineID)
		{
			return sOnlineID == null ? null : (XmlElement)Data.SelectSingleNode(string.Format("/pic/user[@onlineID={0}]", XPathLiteral(sOnlineID)));
		}

		private static string XPathLiteral(string s)
		{
			return s.Contains("'") ? string.Format("concat('{0}')", s.Replace("'", "',\"'\",'")) : string.Format("'{0}'", s);
		}

		private static string NewToken()
		{
			return Guid.NewGuid().ToString("N");
		}

		[WebMethod]
		public WS.DefaultResponse ValidatePracticeKey(string PracticeKey)
		{
			return new WS.DefaultResponse { SecurityStatus = IsPractice(PracticeKey) ? WS.SecurityStatus.Ok : WS.SecurityStatus.Failed };
		}

		[WebMethod]
		public WS.ChallengeResponse GetChallengeToken(string ApplicationKey, string PracticeKey, string OnlineID, string Passcode, string Signature64)
		{
			XmlElement user = GetUser(OnlineID);
			if (!IsPractice(PracticeKey) || user == null || user.GetAttribute("passcode") != Passcode)
			{
				return new WS.ChallengeResponse { SecurityStatus = WS.SecurityStatus.Failed };
			}

			string sToken = NewToken();
			lock (_lock)
			{
				_ChallengeTokens[sToken] = OnlineID;
			}
			return new WS.ChallengeResponse { SecurityStatus = WS.SecurityStatus.Ok, ChallengeToken = sToken, ChallengeQuestion = user.GetAttribute("question") };
		}

		[WebMethod]
		public WS.SecurityResponse GetSecurityTokenFromChallengeToken(string ApplicationKey, string PracticeKey, string OnlineID, string ChallengeToken, string ChallengeAnswer, string Signature64, string ApplicationVersion)
		{
			XmlElement user = GetUser(OnlineID);
			string sIssuedTo;
			lock (_lock)
			{
				_ChallengeTokens.TryGetValue(ChallengeToken ?? string.Empty, out sIssuedTo);
			}
			if (!IsPractice(PracticeKey) || user == null || sIssuedTo != OnlineID ||
				!string.Equals(user.GetAttribute("answer"), (ChallengeAnswer ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
			{
				return new WS.SecurityResponse { SecurityStatus = WS.SecurityStatus.Failed };
			}
			return SignIn(user);
		}

		[WebMethod]
		public WS.SecurityResponse GetSecurityTokenFromUserToken(string ApplicationKey, string PracticeKey, string OnlineID, string UserToken, string Signature64, string ApplicationVersion)
		{
			XmlElement user = GetUser(OnlineID);
			string sIssuedTo;
			lock (_lock)
			{
				_UserTokens.TryGetValue(UserToken ?? string.Empty, out sIssuedTo);
			}
			if (!IsPractice(PracticeKey) || user == null || sIssuedTo != OnlineID)
			{
				return new WS.SecurityResponse { SecurityStatus = WS.SecurityStatus.Failed };
			}
			return SignIn(user);
		}

		/// <summary>
		/// A new security token and user token for the user, with the previous sign-in's date.
		/// </summary>
		private WS.SecurityResponse SignIn(XmlElement user)
		{
			string sOnlineID = user.GetAttribute("onlineID");
			WS.SecurityResponse sr = new WS.SecurityResponse();
			sr.SecurityStatus = WS.SecurityStatus.Ok;
			sr.SecurityToken = NewToken();
			sr.UserToken = NewToken();
			sr.UserName = user.GetAttribute("userName");
			sr.ExpirationDate = DateTime.Now.AddHours(8);
			sr.ApplicationVersion = GetApplicationVersion(null);

			List<WS.ProgramOption> lOptions = new List<WS.ProgramOption>();
			foreach (string sOption in user.GetAttribute("options").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				lOptions.Add((WS.ProgramOption)Enum.Parse(typeof(WS.ProgramOption), sOption.Trim()));
			}
			sr.ProgramOptionList = lOptions.ToArray();

			lock (_lock)
			{
				DateTime dtLast;
				sr.LastLoginDate = _LastLogins.TryGetValue(sOnlineID, out dtLast) ? dtLast : DateTime.Now;
				_LastLogins[sOnlineID] = DateTime.Now;
				_UserTokens[sr.UserToken] = sOnlineID;
			}
			return sr;
		}

		[WebMethod]
		public WS.ApplicationVersion GetApplicationVersion(string sApplicationKey)
		{
			XmlElement version = (XmlElement)Data.SelectSingleNode("/pic/version");
			return new WS.ApplicationVersion { LatestVersion = version.GetAttribute("latest"), RequiredVersion = version.GetAttribute("required"), UpdateURL = version.GetAttribute("updateUrl") };
		}

		[WebMethod]
		public WS.PostScriptResponse ProcessPostScript(string PracticeKey, string DocumentName, string Username, byte[] CompressedPostScriptData)
		{
			string sBase = Path.Combine(Path.GetTempPath(), NewToken());
			try
			{
				if (!IsPractice(PracticeKey))
				{
					return new WS.PostScriptResponse { MethodStatus = WS.MethodStatus.Failed };
				}
				File.WriteAllBytes(sBase + ".ps", Compression.UncompressData(CompressedPostScriptData));
				Run("gs", string.Format("-q -sDEVICE=pdfwrite -dBATCH -dNOPAUSE -dSAFER -sOutputFile=\"{0}.pdf\" \"{0}.ps\"", sBase));
				Run("pdftotext", string.Format("-layout \"{0}.pdf\" \"{0}.txt\"", sBase));

				byte[] rgbPdf = File.ReadAllBytes(sBase + ".pdf");
				string sCode = KeepDocument(rgbPdf);
				return new WS.PostScriptResponse
				{
					MethodStatus = WS.MethodStatus.Ok,
					PDFContent = new WS.PDFContent { CompressedContent = Compression.CompressData(rgbPdf), ExtractionCode = sCode },
					TextContent = File.ReadAllText(sBase + ".txt").Replace("\f", string.Empty)
				};
			}
			catch (Exception)
			{
				return new WS.PostScriptResponse { MethodStatus = WS.MethodStatus.Failed };
			}
			finally
			{
				foreach (string sExtension in new[] { ".ps", ".pdf", ".txt" })
				{
					File.Delete(sBase + sExtension);
				}
			}
		}

		private static void Run(string sCommand, string sArguments)
		{
			ProcessStartInfo psi = new ProcessStartInfo(sCommand, sArguments);
			psi.UseShellExecute = false;
			using (Process process = Process.Start(psi))
			{
				if (!process.WaitForExit(60000) || process.ExitCode != 0)
				{
					throw new Exception(string.Format("{0} failed", sCommand));
				}
			}
		}

		private static string KeepDocument(byte[] rgbPdf)
		{
			string sCode = NewToken();
			lock (_lock)
			{
				_Documents[sCode] = rgbPdf;
			}
			return sCode;
		}

		[WebMethod]
		public WS.ParseReferralResponse ParseReferralFromText(string PracticeKey, string DocumentName, string Username, byte[] CompressedPdfData, string TextContent)
		{
			if (!IsPractice(PracticeKey))
			{
				return new WS.ParseReferralResponse { MethodStatus = WS.MethodStatus.Failed };
			}

			string sText = TextContent ?? string.Empty;
			bool fPatient = Regex.IsMatch(sText, @"^\s*Patient:\s*\S", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			bool fBirthDate = Regex.IsMatch(sText, @"^\s*DOB:\s*\S", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			bool fReferTo = Regex.IsMatch(sText, @"^\s*Refer to:\s*\S", RegexOptions.Multiline | RegexOptions.IgnoreCase);

			return new WS.ParseReferralResponse
			{
				MethodStatus = WS.MethodStatus.Ok,
				CanCreateReferral = fPatient,
				CanSubmitReferral = fPatient && fBirthDate && fReferTo,
				ExtractionCode = KeepDocument(CompressedPdfData == null ? new byte[0] : Compression.UncompressData(CompressedPdfData))
			};
		}
	}
}
