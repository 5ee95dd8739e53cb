using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zenvatro;
using Zenvatro.Css;
using Zenvatro.Html;

namespace ZalvaVik.Tests
{
	/// <summary>The library as the editor uses it.</summary>
	public class LibraryTests
	{
		const string Page = "<html><head><title>t</title></head><body><ul><li>a<li>b</ul><p class=\"x y\">c</p></body></html>";

		[Fact]
		public void ParsedPageFormatsWithIndentUpperCaseAndOmittedEndTags()
		{
			var doc = HDocument.Parse(Page);
			var options = new HSaveOptions
			{
				IndentType = IndentType.Space4,
				FormatType = SaveFormat.ElementNameToUpper,
				OmitEndTag = e => e.Name == EName.LI,
				Block = e => e.Name == EName.UL || e.Name == EName.Body,
			};
			var text = doc.ToString(0, options);
			Assert.Contains("\n        <UL>\n            <LI>a\n            <LI>b\n        </ul>\n", text);
			Assert.DoesNotContain("</LI>", text);
			Assert.Contains("<P class=\"x y\">c</p>", text);
		}

		[Fact]
		public void CheckStructReportsAMisplacedElement()
		{
			var doc = HDocument.Parse("<html><head><title>t</title></head><body><li>x</li></body></html>");
			var result = Assert.Single(doc.Root.CheckStruct());
			Assert.Equal(EName.LI, ((HElement)result.Node).Name);
			Assert.Empty(HDocument.Parse("<html><head><title>t</title></head><body><p>x</p></body></html>").Root.CheckStruct());
		}

		[Fact]
		public void SelectorGroupMatchesElementsOfAParsedPage()
		{
			var doc = HDocument.Parse(Page);
			var matched = doc.Descendants().Where(new SSelectorGroup("ul li, p.y")).Select(e => e.Name.ToString()).ToArray();
			Assert.Equal(new[] { "li", "li", "p" }, matched);
		}

		[Fact]
		public void EncodingsAreFoundFromMetaCharsetAndCssCharset()
		{
			var html = new MemoryStream(Encoding.ASCII.GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\"></head></html>"));
			Assert.Equal(932, HDocument.FindEncoding(html).CodePage);
			var css = new MemoryStream(Encoding.ASCII.GetBytes("@charset \"Shift_JIS\";\nbody { color: red; }"));
			Assert.Equal(932, SDocument.FindEncoding(css).CodePage);
		}
	}
}
