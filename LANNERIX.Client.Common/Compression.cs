/*
 * Compresses and decompresses whole byte arrays with raw deflate from Ionic.Zlib, working through
 * memory streams. The library's own compression level enum is reached only through a private
 * Convert mapping.
 */
using System;
using System.IO;
using Ionic.Zlib;

namespace LANNERIX.Client.Common
{
	public class Compression
	{
		/// <summary>
		/// Chunk size for each read while inflating. The output stream grows as needed, so this
		/// only sets how many reads are made.
		/// </summary>
		private const int kBufferSize = 5000;

		public static byte[] UncompressData(byte[] rgbCompressed)
		{
			return UncompressData(rgbCompressed, CompressionLevel.Default);
		}
		public static byte[] UncompressData(byte[] rgbCompressed, CompressionLevel cl)
		{
			// The output starts at the compressed length. For example, 1000 compressed bytes start
			// a 1000-byte buffer that expands as data is inflated.
			int nOriginalSize = rgbCompressed.Length;

			using (MemoryStream ms = new MemoryStream(rgbCompressed))
			{
				using (MemoryStream result = new MemoryStream(nOriginalSize))
				{
					Ionic.Zlib.CompressionLevel iZLib = Convert(cl);

					using (Stream hstrm = new DeflateStream(ms, CompressionMode.Decompress, iZLib))
					{
						byte[] rgbBuffer = new byte[kBufferSize];
						// A read returning 0 marks the end of the deflate data and ends the loop.
						int nBytesRead = hstrm.Read(rgbBuffer, 0, kBufferSize);

						while (nBytesRead > 0)
						{
							result.Write(rgbBuffer, 0, nBytesRead);
							nBytesRead = hstrm.Read(rgbBuffer, 0, kBufferSize);
						}
					}
					return result.ToArray();
				}
			}
		}

		public static byte[] CompressData(byte[] rgbUncompressed)
		{
			return CompressData(rgbUncompressed, CompressionLevel.Default);
		}
		public static byte[] CompressData(byte[] rgbUncompressed, CompressionLevel cl)
		{
			int nOriginalSize = rgbUncompressed.Length;
			using (MemoryStream result = new MemoryStream(nOriginalSize))
			{
				Ionic.Zlib.CompressionLevel iZLib = Convert(cl);
				// The last argument keeps result open when the deflate stream is disposed.
				// Disposing flushes the final block, so ToArray must run after this using block.
				using (Stream hstrm = new DeflateStream(result, CompressionMode.Compress, iZLib, true))
				{
					hstrm.Write(rgbUncompressed, 0, nOriginalSize);
				}
				return result.ToArray();
			}
		}

		/// <summary>
		/// Any level without its own case becomes Default.
		/// </summary>
		private static Ionic.Zlib.CompressionLevel Convert(CompressionLevel cl)
		{
			switch(cl)
			{
				case CompressionLevel.BestCompression: return Ionic.Zlib.CompressionLevel.BestCompression;
				case CompressionLevel.BestSpeed: return Ionic.Zlib.CompressionLevel.BestSpeed;
				case CompressionLevel.None: return Ionic.Zlib.CompressionLevel.None;
				default: return Ionic.Zlib.CompressionLevel.Default;
			}
		}

		private static CompressionLevel Convert(Ionic.Zlib.CompressionLevel cl)
		{
			switch(cl)
			{
				case Ionic.Zlib.CompressionLevel.BestSpeed: return CompressionLevel.BestSpeed;
				case Ionic.Zlib.CompressionLevel.None: return CompressionLevel.None;
				case Ionic.Zlib.CompressionLevel.BestCompression: return CompressionLevel.BestCompression;
				default: return CompressionLevel.Default;
			}
		}
	}
}
