/*
 * Holds a single DSA signer whose private key comes from a certificate embedded in the resources.
 * The first access starts a background thread that loads the key. Instance then waits for that
 * load, while Preload only starts it so the key can load early. Each signature signs the ASCII
 * bytes of the data, and GetSignature64 first joins its values with commas.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LANNERIX.Client.Common
{
	public class CryptoPrivate
	{
		/// <summary>
		/// Guards creation of the single instance.
		/// </summary>
		private static readonly object _lock = new object();
		private static CryptoPrivate _Instance = null;
		private X509Certificate2 _X509Certificate2;
		private DSACryptoServiceProvider _DSACryptoServiceProvider;
		private ASCIIEncoding _Encoding;
		/// <summary>
		/// Signaled once the loading thread finishes, whether or not the load succeeded.
		/// </summary>
		private ManualResetEvent _CompleteEvent = new ManualResetEvent(false);

		private CryptoPrivate()
		{
			_Encoding = new ASCIIEncoding();
		}

		private X509Certificate2 X509Certificate2
		{
			get
			{
				if (_X509Certificate2 == null)
				{
					_X509Certificate2 = new X509Certificate2(Properties.Resources.iRefer_nop_pfx, string.Empty);
				}
				return _X509Certificate2;
			}
		}

		private DSACryptoServiceProvider DSACryptoServiceProvider
		{
			get
			{
				if (_DSACryptoServiceProvider == null)
				{
					_DSACryptoServiceProvider = (DSACryptoServiceProvider)X509Certificate2.PrivateKey;
				}
				return _DSACryptoServiceProvider;
			}
		}

		public static CryptoPrivate Instance
		{
			get { return EnsureLoaded(false); }
		}




		public static void Preload()
		{
			EnsureLoaded(true);
		}

		/// <summary>
		/// The check is repeated inside the lock, so only one instance and one loading thread are
		/// created.
		/// </summary>
		private static CryptoPrivate EnsureLoaded(bool fPreload)
		{
			if (_Instance == null)
			{
				lock (_lock)
				{
					if (_Instance == null)
					{
						_Instance = new CryptoPrivate();

						Thread t = new Thread(_Instance.LoadCryptoServiceProviderThread);
						t.Start();
					}
				}
			}

			if (!fPreload)
			{
				// Blocks callers of Instance until the key has loaded. Preload skips this wait.
				_Instance._CompleteEvent.WaitOne();
			}
			return _Instance;
		}

		private void LoadCryptoServiceProviderThread()
		{
			try
			{
				DSACryptoServiceProvider d = this.DSACryptoServiceProvider;
			}
			finally
			{
				// Setting the event in finally stops waiters from blocking forever if loading
				// throws. The key then stays null and is tried again on the next signing call.
				_CompleteEvent.Set();
			}
		}

		public byte[] GetSignedBytes(string data)
		{
			// ASCIIEncoding turns non-ASCII characters into '?', so such text signs as its '?'
			// form.
			return DSACryptoServiceProvider.SignData(_Encoding.GetBytes(data));
		}

		public string GetSignedString(string data)
		{
			byte[] rgb = GetSignedBytes(data);
			// Latin-1 maps each signature byte to one character, so no byte is lost.
			return Encoding.GetEncoding("iso-8859-1").GetString(rgb);
		}

		public string GetSignedStringBase64(string data)
		{
			byte[] rgb = GetSignedBytes(data);
			return Convert.ToBase64String(rgb);
		}

		public string GetSignature64(params string[] sValues)
		{
			// For example, values {"a","b","c"} are signed as "a,b,c".
			string sSigData = string.Join(",", sValues);
			return GetSignedStringBase64(sSigData);
		}
	}
}
