/*
 * Finishes a login by getting a security response in one of two ways. One way sends the saved user
 * token; the other sends a challenge token with the user's answer. Each request is signed over its
 * fields by CryptoPrivate. On success CreateNew saves the returned user token as the client login
 * and makes the result the current instance.
 */
using System;
using System.Text;
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.Common
{
	public class ServerLoginInfo
	{
		private ISecurityResponse			_SecurityResponse;
		private string						_OnlineID;
		/// <summary>
		/// The most recent successful login, and null until one succeeds.
		/// </summary>
		private static ServerLoginInfo		_Instance;

		public ISecurityResponse SecurityResponse
		{
			get { return _SecurityResponse; }
		}

		public string OnlineID
		{
			get { return _OnlineID; }
		}

		public static ServerLoginInfo Instance
		{
			get { return _Instance; }
		}

		/// <summary>
		/// Gives the current security token, or an empty string when no login has succeeded.
		/// </summary>
		public static string SecurityToken
		{
			get
			{
				if (_Instance == null)
				{
					return string.Empty;
				}
				return _Instance.SecurityResponse.SecurityToken;
			}
		}

		private ServerLoginInfo(string sOnlineID, ISecurityResponse sr)
		{
			_OnlineID = sOnlineID;
			_SecurityResponse = sr;
		}

		public static bool IsValidPracticeKey(string sPracticeKey)
		{
			return SecurityService.Instance.ValidatePracticeKey(sPracticeKey);
		}

		public static ServerLoginInfo GetInfo(ClientLoginInfo cli)
		{
			// The start time. Each timing step below records the milliseconds elapsed since this
			// point.
			DateTime dt1 = DateTime.Now;

			try
			{
				StringBuilder sb = new StringBuilder();

				sb.AppendFormat("ServerLoginInfo.GetInfo\r\n\tTop {0:h:mm:ss.fffff}\r\n", DateTime.Now);

				string sApplicationKey = Settings.ApplicationKey;
				string sPracticeKey = Settings.PracticeKey;
				string sOnlineID = cli.OnlineID;
				string sUserToken = cli.UserToken;

				sb.AppendFormat("\tBefore GetSignature64 {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(dt1).TotalMilliseconds);
				string sSignature64 = CryptoPrivate.Instance.GetSignature64(new string[] { sApplicationKey, sPracticeKey, sOnlineID, sUserToken });

				sb.AppendFormat("\tBefore GetSecurityToken {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(dt1).TotalMilliseconds);

				ISecurityResponse sr = SecurityService.Instance.GetSecurityTokenFromUserToken(sApplicationKey, sPracticeKey, sOnlineID, sUserToken, sSignature64);

				// A null response returns early, so no timing notification is logged for it.
				if (sr == null)
				{
					return null;
				}
				sb.AppendFormat("\tAfter GetSecurityTokenFromUserToken {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(dt1).TotalMilliseconds);

				ServerLoginInfo sli = ServerLoginInfo.CreateNew(sOnlineID, sr);

				sb.AppendFormat("\tEnd {0:h:mm:ss.fffff} ({1})", DateTime.Now, DateTime.Now.Subtract(dt1).TotalMilliseconds);

				// The whole timing trace is logged as a single notification entry.
				ErrorLog.AddError(ErrorSeverity.Notification, sb.ToString());

				return sli;
			}
			catch (Exception ex)
			{
				// Any failure here is logged and becomes null. The challenge overload below has no
				// such handler, so its exceptions reach the caller.
				ErrorLog.AddError(ErrorSeverity.Middle, string.Format("The following error occurred while connecting to the quaveZa web service: {0}", ex.ToString()));
				return null;
			}
		}

		public static ServerLoginInfo GetInfo(ChallengeInfo ci, string sChallengeAnswer)
		{
			string sApplicationKey = Settings.ApplicationKey;
			string sPracticeKey = Settings.PracticeKey;
			string sOnlineID = ci.OnlineID;
			string sChallengeToken = ci.ChallengeResponse.ChallengeToken;
			// The signature covers the five values in the same order they are then sent.
			string sSignature64 = CryptoPrivate.Instance.GetSignature64(new string[] { sApplicationKey, sPracticeKey, sOnlineID, sChallengeToken, sChallengeAnswer });

			ISecurityResponse sr = SecurityService.Instance.GetSecurityTokenFromChallengeToken(sApplicationKey, sPracticeKey, sOnlineID, sChallengeToken, sChallengeAnswer, sSignature64);

			if (sr == null)
			{
				return null;
			}
			return ServerLoginInfo.CreateNew(sOnlineID, sr);
		}

		private static ServerLoginInfo CreateNew(string sOnlineID, ISecurityResponse sr)
		{
			// The new user token is saved as this ID's client login before the instance is
			// replaced.
			ClientLoginInfo.SaveLoginInfo(sOnlineID, sr.UserToken);

			_Instance = new ServerLoginInfo(sOnlineID, sr);
			return _Instance;
		}
	}
}
