namespace LANNERIX.Client.Common
{
	/// <summary>
	/// Compression levels offered to callers of Compression, independent of the zlib library.
	/// </summary>
	public enum CompressionLevel
	{
		Default,
		BestCompression,
		BestSpeed,
		None
	}
}
