/*
 * Unpacks a whole zip archive from a byte array into memory, mapping each entry name to its bytes.
 * GetFile returns null for a name that is not present.
 */
using System.IO;
using System.Collections.Generic;
using ZipFileClass = global::Ionic.Zip.ZipFile;

namespace LANNERIX.Client.Common
{
	public class ZipFile
	{
		private Dictionary<string, byte[]> _Files = null;

		public int Count
		{
			get { return _Files.Count; }
		}

		public byte[] GetFile(string sFilename)
		{
			if (_Files.ContainsKey(sFilename))
			{
				return _Files[sFilename];
			}
			return null;
		}

		public ZipFile(byte[] rgbContent)
		{
			_Files = new Dictionary<string, byte[]>();

			// Parse out the archive files
			foreach (global::Ionic.Zip.ZipEntry ze in ZipFileClass.Read(new MemoryStream(rgbContent)).Entries)
			{
				System.IO.MemoryStream ms = new MemoryStream((int)ze.UncompressedSize);
				ze.Extract(ms);
				// Dictionary.Add throws if two entries share a file name.
				_Files.Add(ze.FileName, ms.ToArray());
			}
		}
	}
}
