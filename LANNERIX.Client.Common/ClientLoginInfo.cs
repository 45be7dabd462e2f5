/*
 * Keeps the login for each online ID, as a user token and a login time, in the application's user
 * settings. It also keeps the ID last used. Saving a login replaces any entry for that ID, marks
 * it as last and writes the settings at once. ClientLoginInfoDictionary lets the settings system
 * store the entries as XML.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.Common
{
	[Serializable]
	public class ClientLoginInfo
	{
		private string		_OnlineID;
		private string		_UserToken;
		private DateTime	_LastLoginDate;

		public string OnlineID
		{
			get { return _OnlineID; }
		}

		public string UserToken
		{
			get { return _UserToken; }
		}

		public DateTime LastLoginDate
		{
			get { return _LastLoginDate; }
		}

		public ClientLoginInfo(string sOnlineID, string sUserToken, DateTime dtLastLogin)
		{
			_OnlineID = sOnlineID;
			_UserToken = sUserToken;
			_LastLoginDate = dtLastLogin;
		}

		/// <summary>
		/// True once any non-empty practice key has been stored.
		/// </summary>
		public static bool HasPracticeKey
		{
			get { return Settings.PracticeKey.Length > 0; }
		}

		public static ClientLoginInfo GetLastClientLoginInfo()
		{
			string sLastOnlineID = Settings.LastOnlineID;

			// An empty last ID means no login has been saved yet, so no lookup is tried.
			if (sLastOnlineID.Length == 0)
			{
				return null;
			}
			return GetClientLoginInfoForOnlineID(sLastOnlineID);
		}

		public static ClientLoginInfo GetClientLoginInfoForOnlineID(string sOnlineID)
		{
			Dictionary<string, ClientLoginInfo> dict = Properties.Settings.Default.ClientLoginInfoDictionary;

			if (dict.ContainsKey(sOnlineID))
			{
				return dict[sOnlineID];
			}
			return null;
		}

		public static void SaveLoginInfo(string sOnlineID, string sUserToken)
		{
			ClientLoginInfo cli = new ClientLoginInfo(sOnlineID, sUserToken, DateTime.Now);

			// The indexer replaces an existing entry for the same ID instead of throwing.
			Properties.Settings.Default.ClientLoginInfoDictionary[sOnlineID] = cli;
			Properties.Settings.Default.LastOnlineID = sOnlineID;
			Properties.Settings.Default.Save();
		}

		public static void SaveLoginInfo(ClientLoginInfo cli)
		{
			Properties.Settings.Default.ClientLoginInfoDictionary[cli.OnlineID] = cli;
			Properties.Settings.Default.LastOnlineID = cli.OnlineID;
			Properties.Settings.Default.Save();
		}
	}

	/// <summary>
	/// ClientLoginInfoDictionary is a dictionary that can be serialized by XmlSerializer
	/// </summary>
	public class ClientLoginInfoDictionary : Dictionary<string, ClientLoginInfo>, IXmlSerializable
	{
		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// This must be read before Read() moves past the start tag. A self-closing element
			// holds no items and has no end tag to consume.
			bool fEmptyElement = reader.IsEmptyElement;

			reader.Read();
			if (!fEmptyElement)
			{
				// Each pass consumes one item element with its three children in fixed order:
				// onlineID, userToken, lastLoginDate. A different order makes ReadStartElement
				// throw.
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.ReadStartElement("item");
					reader.ReadStartElement("onlineID");
					string sOnlineID = reader.ReadString();

					reader.ReadEndElement();
					reader.ReadStartElement("userToken");
					string sUserToken = reader.ReadString();

					reader.ReadEndElement();
					reader.ReadStartElement("lastLoginDate");
					// The date is written with the invariant culture, so it round-trips whatever the
					// user's regional settings are; one written earlier in the user's own culture is
					// still read that way.
					string sLastLogin = reader.ReadString();
					DateTime dtLastLogin;
					if (!DateTime.TryParse(sLastLogin, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtLastLogin))
					{
						dtLastLogin = DateTime.Parse(sLastLogin);
					}
					reader.ReadEndElement();
					// Dictionary.Add throws if the stored XML repeats an online ID.
					this.Add(sOnlineID, sUserToken, dtLastLogin);
					reader.ReadEndElement();
					// This skips whitespace so the loop test sees either the next item or the
					// container's end tag.
					reader.MoveToContent();
				}
				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Only the items are written. The serializer supplies the wrapping element that
			// ReadXml expects around them.
			foreach (string sOnlineID in this.Keys)
			{
				ClientLoginInfo cli = this[sOnlineID];

				writer.WriteStartElement("item");
				writer.WriteElementString("onlineID", sOnlineID);
				writer.WriteElementString("userToken", cli.UserToken);
				writer.WriteElementString("lastLoginDate", cli.LastLoginDate.ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}
		}

		public void Add(string sOnlineID, string sUserToken, DateTime dtLastLogin)
		{
			this.Add(sOnlineID, new ClientLoginInfo(sOnlineID, sUserToken, dtLastLogin));
		}

		#endregion
	}
}
