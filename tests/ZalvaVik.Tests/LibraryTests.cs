/*
 * Exercises the HTML and CSS library through the calls the editor makes. It covers parsing and
 * formatting with options, parse positions and typed attribute values, and the structure check. It
 * also covers CSS selector groups run over parsed elements, and finding the encoding from meta or
 * @charset.
 */
using System;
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
		/// <summary>
		/// The li end tags are left out and the p has two classes. The formatting test and the
		/// selector test both rely on this.
		/// </summary>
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
			// With four-space indents, UL is at depth 2 under html and body, so it gets eight
			// spaces. The upper-case format applies to start tags only, as the lower-case </ul>
			// shows.
			Assert.Contains("\n        <UL>\n            <LI>a\n            <LI>b\n        </ul>\n", text);
			Assert.DoesNotContain("</LI>", text);
			// P is not in the Block set, so its content stays on one line with the attribute value
			// kept whole.
			Assert.Contains("<P class=\"x y\">c</p>", text);
		}

		[Fact]
		public void ParsedPiecesKeepTheirPlaceTextAndAttributeValues()
		{
			var doc = HDocument.Parse("<p>\n<b>x</b><input value=\"abc\"><ol type=\"a\"><li value=\"3\">y</ol></p>tail");
			var b = doc.Descendants(EName.B).Single().Annotations<HParseInfo>().First();
			// Line and Position count from zero. The <b> follows one newline at the start of its
			// line, which gives 1 and 0.
			Assert.Equal(new[] { 1, 0 }, new[] { b.Line, b.Position });
			Assert.Contains(doc.DescendantNodes().OfType<HText>(), t => t.Text == "tail");
			Assert.Equal(HAttributeType.Text, doc.Descendants(EName.Input).Single().Attribute(AName.Value).Type);
			// The same value attribute gets a different type by element: text on input, number on
			// li.
			Assert.Equal(HAttributeType.Number, doc.Descendants(EName.LI).Single().Attribute(AName.Value).Type);
			Assert.Equal(HListType.a, doc.Descendants(EName.OL).Single().GetAttributeValue<HListType>(AName.Type));

			var text = new HText("", false) { DisplayText = "&lt; means <" };
			Assert.Equal("&lt; means <", text.DisplayText);

			// colspan="x" is not a number. Setting 2 must replace it with a value that reads back
			// as an int.
			var cell = HDocument.Parse("<table><tr><td colspan=\"x\" datetime=\"2000-01-01\">z</table>").Descendants(EName.TD).Single();
			cell.SetAttributeValue(AName.ColSpan, 2);
			Assert.Equal(2, (int?)cell.Attribute(AName.ColSpan));
			cell.SetAttributeValue(AName.Datetime, new DateTimeOffset(2020, 1, 2, 15, 4, 5, TimeSpan.Zero));
			// The date is written out, parsed again and read as a DateTimeOffset. Hour 15
			// surviving shows that the time part, with a zero offset, round-trips.
			Assert.Equal(15, ((DateTimeOffset?)HDocument.Parse(cell.ToString()).Descendants(EName.TD).Single().Attribute(AName.Datetime)).Value.Hour);
		}

		[Fact]
		public void CheckStructReportsAMisplacedElement()
		{
			var doc = HDocument.Parse("<html><head><title>t</title></head><body><li>x</li></body></html>");
			var result = Assert.Single(doc.Root.CheckStruct());
			Assert.Equal(EName.LI, ((HElement)result.Node).Name);
			Assert.Empty(HDocument.Parse("<html><head><title>t</title></head><body><p>x</p></body></html>").Root.CheckStruct());
			// An li inside a table cell is reported just like one placed directly in body.
			var row = Assert.Single(HDocument.Parse("<html><head><title>t</title></head><body><table><tr><td><li>x</li></td></tr></table></body></html>").Root.CheckStruct());
			Assert.Equal(EName.LI, ((HElement)row.Node).Name);
		}

		[Fact]
		public void SelectorGroupMatchesElementsOfAParsedPage()
		{
			var doc = HDocument.Parse(Page);
			var matched = doc.Descendants().Where(new SSelectorGroup("ul li, p.y")).Select(e => e.Name.ToString()).ToArray();
			// Each selector in a comma group adds matches, in document order: both li under ul,
			// then the p that has class y.
			Assert.Equal(new[] { "li", "li", "p" }, matched);

			var list = HDocument.Parse("<ul><li>1<li>2<li>3<li>4<li>5</ul>");
			Func<string, int> count = selector => list.Descendants().Count(new SSelectorGroup(selector));
			// Over five items, n+3 matches 3, 4 and 5, giving 3. -n+2 matches 1 and 2, giving 2.
			// 2n+3 matches 3 and 5, giving 2.
			Assert.Equal(new[] { 3, 2, 2 }, new[] { "li:nth-child(n+3)", "li:nth-child(-n+2)", "li:nth-child(2n+3)" }.Select(count));
		}

		[Fact]
		public void EncodingsAreFoundFromMetaCharsetAndCssCharset()
		{
			var html = new MemoryStream(Encoding.ASCII.GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\"></head></html>"));
			Assert.Equal(932, HDocument.FindEncoding(html).CodePage);
			var css = new MemoryStream(Encoding.ASCII.GetBytes("@charset \"Shift_JIS\";\nbody { color: red; }"));
			Assert.Equal(932, SDocument.FindEncoding(css).CodePage);
			// The bytes have no meta charset, and the Japanese text must still decode as UTF-8.
			var utf8 = HDocument.Load(new MemoryStream(Encoding.UTF8.GetBytes("<html><body><p>日本語</p></body></html>")));
			Assert.Equal("日本語", utf8.Descendants(EName.P).Single().Nodes().OfType<HText>().Single().Text);
		}
	}
}
