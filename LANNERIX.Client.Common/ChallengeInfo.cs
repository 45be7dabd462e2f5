/*
 * Starts a challenge login. It signs the application key, practice key, online ID and passcode,
 * and sends them to the security service for a challenge token. It wraps that token with the
 * online ID, and ServerLoginInfo.GetInfo later pairs it with the user's answer.
 */
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.Common
{
	public class ChallengeInfo
	{
		private string							_OnlineID;
		private IChallengeResponse			_ChallengeResponse;

		public string OnlineID
		{
			get { return _OnlineID; }
		}

		public IChallengeResponse ChallengeResponse
		{
			get { return _ChallengeResponse; }
		}

		internal ChallengeInfo(string sOnlineID, IChallengeResponse cr)
		{
			_OnlineID = sOnlineID;
			_ChallengeResponse = cr;
		}

		public static ChallengeInfo CreateNew(string sOnlineID, string sPasscode)
		{
			string sApplicationKey = Settings.ApplicationKey;
			string sPracticeKey = Settings.PracticeKey;
			string sSignature = CryptoPrivate.Instance.GetSignature64(new string[] { sApplicationKey, sPracticeKey, sOnlineID, sPasscode });
			IChallengeResponse cr = SecurityService.Instance.GetChallengeToken(sApplicationKey, sPracticeKey, sOnlineID, sPasscode, sSignature);

			// If the service gives no challenge response, the caller gets null rather than an
			// instance.
			if (cr == null)
			{
				return null;
			}
			return new ChallengeInfo(sOnlineID, cr);
		}
	}
}
