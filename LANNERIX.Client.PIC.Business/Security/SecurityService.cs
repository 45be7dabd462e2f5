/*
 * Wraps the authentication calls to the WS_PIC web service: requesting a challenge token,
 * exchanging a challenge answer or a user token for a security token, and validating a practice
 * key. Every method creates a new Service proxy for its single call and checks the returned
 * SecurityStatus. Any status other than Ok is written to ErrorLog with the status name, and the
 * caller gets null, or false from ValidatePracticeKey. An Ok response is wrapped in a client-side
 * response object before it is returned.
 */
using System;
using LANNERIX.Client.Common;
using LANNERIX.Client.Common.Security;
using LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.Client.PIC.Business.Security
{
    public class SecurityService : ISecurityService
    {
        /// <summary>
        /// Reads the file version from the executing assembly's file on disk; both token exchanges
        /// send this value to the service, but GetChallengeToken does not.
        /// </summary>
        private string GetVersion()
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        public ISecurityResponse GetSecurityTokenFromChallengeToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sChallengeToken, string sChallengeAnswer, string sSignature64)
        {
            // Exceptions from the service call are not caught here, so they reach the caller,
            // unlike in ValidatePracticeKey.
            LANNERIX.Client.PIC.Data.WS_PIC.SecurityResponse response = new Service().GetSecurityTokenFromChallengeToken(sApplicationKey, sPracticeKey, sOnlineID, sChallengeToken, sChallengeAnswer, sSignature64, GetVersion());

            // The specific failure status survives only in the log; the caller sees null and must
            // check for it before using the result.
            if (response.SecurityStatus != SecurityStatus.Ok)
            {
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while validating the challenge answer: {0}", response.SecurityStatus.ToString()));
                return null;
            }

            return new SecurityResponse(response);
        }

        public ISecurityResponse GetSecurityTokenFromUserToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sUserToken, string sSignature64)
        {
            LANNERIX.Client.PIC.Data.WS_PIC.SecurityResponse response = new Service().GetSecurityTokenFromUserToken(sApplicationKey, sPracticeKey, sOnlineID, sUserToken, sSignature64, GetVersion());

            if (response.SecurityStatus != SecurityStatus.Ok)
            {
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while validating the user token: {0}", response.SecurityStatus.ToString()));
                return null;
            }

            return new SecurityResponse(response);
        }

        public bool ValidatePracticeKey(string sPracticeKey)
        {
            // A non-Ok status and a thrown exception both end in the final return false, and the
            // full exception text is logged.
            try
            {
                DefaultResponse response = new Service().ValidatePracticeKey(sPracticeKey);

                if (response.SecurityStatus == SecurityStatus.Ok)
                {
                    return true;
                }

                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while validating the practice key: {0}", response.SecurityStatus.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while connecting to the quaveZa web service: {0}", ex.ToString()));
            }

            return false;
        }



        /// <summary>
        /// Sends the passcode with the keys and signature; failures log the status and return null.
        /// </summary>
        public IChallengeResponse GetChallengeToken(string sApplicationKey, string sPracticeKey, string sOnlineID, string sPasscode, string sSignature64)
        {
            LANNERIX.Client.PIC.Data.WS_PIC.ChallengeResponse response = new Service().GetChallengeToken(sApplicationKey, sPracticeKey, sOnlineID, sPasscode, sSignature64);

            if (response.SecurityStatus != SecurityStatus.Ok)
            {
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while authenticating the user: {0}", response.SecurityStatus.ToString()));
                return null;
            }

            return new ChallengeResponse(response);
        }


    }
}
