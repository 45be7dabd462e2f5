/*
 * Checks that the client's data objects become action-info strings: URL-encoded XML in the default
 * namespace, which ReadActionInfo decodes and deserializes into the service's WS_PIC types so that
 * each field can be compared.
 */
using System.IO;
using System.Web;
using System.Xml.Serialization;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Data;
using Xunit;

namespace LANNERIX.Client.PIC.Tests
{
	public class DataTests
	{
		private static T ReadActionInfo<T>(string sActionInfo)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T), Constants.DefaultXmlNamespace);
			return (T)serializer.Deserialize(new StringReader(HttpUtility.UrlDecode(sActionInfo)));
		}

		[Fact]
		public void PDFContentActionInfoCarriesTheCompressedPdf()
		{
			byte[] rgbPdf = { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x34 };
			string sActionInfo = LANNERIX.Client.PIC.Data.PDFContent.CreateNew(rgbPdf, "EX-1").GetActionInfo();

			// No raw angle bracket shows that the XML was URL-encoded.
			Assert.DoesNotContain("<", sActionInfo);
			var content = ReadActionInfo<LANNERIX.Client.PIC.Data.WS_PIC.PDFContent>(sActionInfo);
			Assert.Equal("EX-1", content.ExtractionCode);
			Assert.Equal(rgbPdf, Compression.UncompressData(content.CompressedContent));
		}

		[Fact]
		public void ReferralFileContentActionInfoLeavesBytesOutWhenAnExtractionCodeIsGiven()
		{
			byte[] rgbFile = { 1, 2, 3, 4 };

			var withoutCode = ReadActionInfo<LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent>(
				LANNERIX.Client.PIC.Data.ReferralFileContent.CreateNew("Letter", "letter.pdf", rgbFile, "application/pdf", null).GetActionInfo());
			Assert.Equal("Letter", withoutCode.DescriptiveName);
			Assert.Equal("letter.pdf", withoutCode.Filename);
			Assert.Equal("application/pdf", withoutCode.ContentType);
			Assert.Equal(rgbFile, withoutCode.FileContent);

			var withCode = ReadActionInfo<LANNERIX.Client.PIC.Data.WS_PIC.ReferralFileContent>(
				LANNERIX.Client.PIC.Data.ReferralFileContent.CreateNew("Letter", "letter.pdf", rgbFile, "application/pdf", "EX-2").GetActionInfo());
			Assert.Equal("EX-2", withCode.ExtractionCode);
			// With an extraction code the file's bytes are left out and only the code is sent; the
			// deserialized FileContent is empty but not null, since Assert.Empty fails on null.
			Assert.Empty(withCode.FileContent);
		}
	}
}
