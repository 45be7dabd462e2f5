/*
 * Declares the calls the client makes to the security web service and the shapes of their replies.
 * A challenge reply carries a token and question, which GetSecurityTokenFromChallengeToken takes
 * back with the user's answer. A user token can be exchanged for a security reply directly.
 */
using System;
using System.Collections.Generic;

namespace LANNERIX.Client.Common.Security
{
	/// <summary>
	/// The security web service as the client's login classes call it.
	/// </summary>
	public interface ISecurityService
	{
		bool ValidatePracticeKey(string sPracticeKey);
		IChallengeResponse GetChallengeToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sPasscode, string sSignature64);
		ISecurityResponse GetSecurityTokenFromChallengeToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sChallengeToken, string sChallengeAnswer, string sSignature64);
		ISecurityResponse GetSecurityTokenFromUserToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sUserToken, string sSignature64);
	}

	public interface ISecurityResponse
	{
		string SecurityToken { get; }
		string UserToken { get; }
		string UserName { get; }
		DateTime LastLoginDate { get; }
		DateTime ExpirationDate { get; }
		List<string> ProgramOptionList { get; }
		IApplicationVersion ApplicationVersion { get; }
	}

	public interface IApplicationVersion
	{
		string LatestVersion { get; }
		/// <summary>
		/// P2Program.IsValidVersion parses this with new Version, so it must be a dotted version
		/// string.
		/// </summary>
		string RequiredVersion { get; }
		string UpdateURL { get; }
	}

	public interface IChallengeResponse
	{
		string ChallengeToken { get; }
		string ChallengeQuestion { get; }
	}
}
