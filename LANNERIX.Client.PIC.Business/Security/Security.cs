/*
 * Wraps web service security replies in client-side types that implement the shared security
 * interfaces, copying each field from the generated proxy object. SecurityResponse also turns the
 * program option list into strings and builds its ApplicationVersion, whose constructor rejects a
 * null version.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using LANNERIX.Client.Common.Security;
using WS_PIC = LANNERIX.Client.PIC.Data.WS_PIC;

namespace LANNERIX.Client.PIC.Business.Security
{
	#region Web Service Results

	public class SecurityResponse : ISecurityResponse
	{
		public string SecurityToken
		{
			get;set;
		}

		public string UserToken
		{
			get;set;
		}

		public string UserName
		{
			get;set;
		}

		public DateTime LastLoginDate
		{
			get;set;
		}

		public DateTime ExpirationDate
		{
			get;set;
		}

		public List<string> ProgramOptionList
		{
			get;set;
		}

        public IApplicationVersion ApplicationVersion
        {
            get; set;
        }

		public SecurityResponse(WS_PIC.SecurityResponse sr)
		{
			SecurityToken = sr.SecurityToken;
			UserToken = sr.UserToken;
			UserName = sr.UserName;
			LastLoginDate = sr.LastLoginDate;
			ExpirationDate = sr.ExpirationDate;
            // A null option list from the service yields an empty list, so callers need no null
            // check; each option is stored as its ToString text.
            ProgramOptionList = new List<string>();
            if (sr.ProgramOptionList != null)
            {
                foreach (WS_PIC.ProgramOption po in sr.ProgramOptionList)
                {
                    ProgramOptionList.Add(po.ToString());
                }
            }
			// Throws when the service sent no version, so a reply without one fails construction
			// as a whole.
			this.ApplicationVersion = new ApplicationVersion(sr.ApplicationVersion);
		}
	}

	public class ApplicationVersion : IApplicationVersion
	{
		public string LatestVersion
		{
			get;set;
		}

		public string RequiredVersion
		{
			get;set;
		}

		public string UpdateURL
		{
			get;set;
		}

		public ApplicationVersion(WS_PIC.ApplicationVersion av)
		{
			// A null version is reported as an unrecognized application key.
			if (av == null)
			{
				throw new Exception("The ApplicationKey is not recognized by the pelriNo security web service.");
			}
			LatestVersion = av.LatestVersion;
			RequiredVersion = av.RequiredVersion;
			UpdateURL = av.UpdateURL;
		}
	}

	public class ChallengeResponse : IChallengeResponse
	{
		public string ChallengeToken
		{
			get;set;
		}
		
		public string ChallengeQuestion
		{
			get;set;
		}

		public ChallengeResponse(WS_PIC.ChallengeResponse cr)
		{
			ChallengeToken = cr.ChallengeToken;
			ChallengeQuestion = cr.ChallengeQuestion;
		}
	}

	#endregion
}
