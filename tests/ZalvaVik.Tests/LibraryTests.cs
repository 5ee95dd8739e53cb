using System.Linq;
using Xunit;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void ParseAndFormat()
		{
			var doc = HDocument.Parse("<html><head><title>t</title></head><body><p class=\"a b\">x</p></body></html>");
			var text = doc.ToString(0, new HSaveOptions { IndentType = IndentType.Space2, FormatType = SaveFormat.ElementNameToUpper });
			Assert.Contains("<P class=\"a b\">", text);
		}
	}
}
