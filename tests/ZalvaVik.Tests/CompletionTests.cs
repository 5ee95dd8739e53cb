/*
 * xUnit tests of completion lists, syntax colouring and element marking in the HTML pane (txtHtml)
 * and the CSS pane (txtCss). Each test instance opens a fresh EditForm through Editor.Open. The
 * "Editor" collection runs the tests one at a time with the shared startup-folder fixture.
 * Keystrokes go through Editor.Type and Editor.Key. Private lists, flags and timer handlers are
 * reached by reflection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalvaVik.Tests
{
	/// <summary>Jobs 16 to 18: auto-completion, syntax highlighting, emphasis.</summary>
	[Collection("Editor")]
	public class CompletionTests : IDisposable
	{
		readonly EditForm form = Editor.Open();

		public void Dispose()
		{
			// Resets both unsaved-change flags so the form is torn down as unchanged.
			Editor.Set(form, "hEdited", false);
			Editor.Set(form, "sEdited", false);
			form.Dispose();
		}

		void Load(ZenvatroRichTextBox box, string text) { Editor.Load(form, box, text); }

		/// <summary>
		/// completer is the name of a private AutoCompleter field on the form ("hCompleter" or
		/// "sCompleter"), and lstACS is its list box.
		/// </summary>
		ListBox List(string completer) { return Editor.Get<ListBox>(Editor.Get<AutoCompleter>(form, completer), "lstACS"); }

		[Fact]
		public void HtmlCompletesElementsAttributesAndEndTags()
		{
			Load(form.txtHtml, "");
			Editor.Type(form.txtHtml, "<di");
			Assert.True(List("hCompleter").Visible);
			Assert.Equal("div", List("hCompleter").SelectedItem.ToString());
			// '>' accepts "div" and adds the end tag. The caret sits between the tags: "<div>" is
			// 5 characters.
			Editor.Type(form.txtHtml, ">");
			Assert.Equal("<div></div>", form.txtHtml.Text);
			Assert.Equal(5, form.txtHtml.SelectionStart);
			Assert.False(List("hCompleter").Visible);

			Editor.Type(form.txtHtml, "<a ");
			Assert.Contains("href", List("hCompleter").Items.Cast<object>().Select(i => i.ToString()));
			// "hr" narrows the list to href, and '=' accepts it with empty quotes. The caret lands
			// at 14: "<div>" (5) + "<a " (3) + "href=" (5) + '"' (1).
			Editor.Type(form.txtHtml, "hr=");
			Assert.Equal("<div><a href=\"\"</div>", form.txtHtml.Text);
			Assert.Equal(14, form.txtHtml.SelectionStart);
			Editor.Type(form.txtHtml, "x");
			// After typing x, offset 16 is just past the closing quote (x at 14, '"' at 15), so
			// the '>' typed there closes the start tag and adds "</a>".
			form.txtHtml.Select(16, 0);
			Editor.Type(form.txtHtml, ">");
			Assert.Equal("<div><a href=\"x\"></a></div>", form.txtHtml.Text);
		}

		[Fact]
		public void BackspaceDuringCompletionNarrowsTheListAndUndoesInOneStep()
		{
			Load(form.txtHtml, "");
			Editor.Type(form.txtHtml, "<spa");
			Assert.Equal("span", List("hCompleter").SelectedItem.ToString());
			// Two backspaces from "<spa" leave "<s". The list stays open and reselects its first
			// match for "s".
			Editor.Type(form.txtHtml, "\b\b");
			Assert.Equal("<s", form.txtHtml.Text);
			Assert.True(List("hCompleter").Visible);
			Assert.Equal("script", List("hCompleter").SelectedItem.ToString());
			Editor.Click(form, "元に戻す");
			Assert.Equal("<sp", form.txtHtml.Text);
		}

		[Fact]
		public void CssCompletesPropertiesAndTheirValues()
		{
			Load(form.txtCss, "p {\n\t");
			form.txtCss.Select(5, 0);
			// Shift+Space opens the property list without inserting a space, which is why the text
			// is unchanged.
			Editor.Key(form.txtCss, Keys.Space | Keys.Shift, ' ');
			Assert.True(List("sCompleter").Visible);
			Assert.Equal("p {\n\t", form.txtCss.Text);
			// ':' accepts "color" and appends ": ", and the list then offers values for that
			// property.
			Editor.Type(form.txtCss, "colo:");
			Assert.Equal("p {\n\tcolor: ", form.txtCss.Text);
			Assert.Contains("red", List("sCompleter").Items.Cast<object>().Select(i => i.ToString()));
			// ';' accepts "red" and closes the list.
			Editor.Type(form.txtCss, "re;");
			Assert.Equal("p {\n\tcolor: red;", form.txtCss.Text);
			Assert.False(List("sCompleter").Visible);

			Editor.Type(form.txtCss, "\n");
			Editor.Type(form.txtCss, "float:");
			Assert.True(List("sCompleter").Visible);
			Assert.Contains("left", List("sCompleter").Items.Cast<object>().Select(i => i.ToString()));
		}

		static Color ColorAt(ZenvatroRichTextBox box, string text, int offset = 0)
		{
			// Selects one character at the first match plus offset and reads its colour. Colours
			// are compared by ToArgb because Color equality also compares known names, so
			// Color.Red does not equal FromArgb(255, 0, 0).
			box.Select(box.Text.IndexOf(text) + offset, 1);
			return box.SelectionColor;
		}

		[Fact]
		public void HtmlAndCssAreColouredOnLoadAndWhileTyping()
		{
			Load(form.txtHtml, "<p class=\"a\">x</p>\n<!-- note -->\n");
			// Expected HTML colours: tags dark red (0x800000), attribute names red, values blue,
			// text black, comments green (0x008000).
			Assert.Equal(Color.FromArgb(0x80, 0, 0).ToArgb(), ColorAt(form.txtHtml, "<p").ToArgb());
			Assert.Equal(Color.Red.ToArgb(), ColorAt(form.txtHtml, "class").ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), ColorAt(form.txtHtml, "\"a\"").ToArgb());
			Assert.Equal(Color.Black.ToArgb(), ColorAt(form.txtHtml, "x<").ToArgb());
			Assert.Equal(Color.FromArgb(0, 0x80, 0).ToArgb(), ColorAt(form.txtHtml, "note").ToArgb());

			form.txtHtml.Select(form.txtHtml.TextLength, 0);
			Editor.Type(form.txtHtml, "<b>y");
			// The caret is moved away and messages are pumped so that colouring of the typed "<b>"
			// can finish. An offset of 1 checks the 'b'.
			form.txtHtml.Select(0, 0);
			Application.DoEvents();
			Assert.Equal(Color.FromArgb(0x80, 0, 0).ToArgb(), ColorAt(form.txtHtml, "<b>", 1).ToArgb());

			form.txtHtml.Select(1, 0);
			// Nested ZenvatroUpdate calls leave the caret where it was before the outer call, even
			// though both callbacks move it.
			form.txtHtml.ZenvatroUpdate(() => { form.txtHtml.Select(3, 0); form.txtHtml.ZenvatroUpdate(() => form.txtHtml.Select(5, 0)); });
			Assert.Equal(1, form.txtHtml.SelectionStart);

			Load(form.txtHtml, "<p>x</p>");
			form.txtHtml.Select(0, 0);
			// OnDragDrop is invoked directly with two dropped lines, checking that the second
			// line's tag is coloured too.
			Editor.Call(form.txtHtml, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.UnicodeText, "<i>a</i>\n<u>b</u>\n"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
			Assert.Equal(Color.FromArgb(0x80, 0, 0).ToArgb(), ColorAt(form.txtHtml, "<u>", 1).ToArgb());

			// CSS colours: comments green, selectors dark red, property names red, values blue.
			Load(form.txtCss, "/* c */\n.box p { margin: 0; }\n");
			Assert.Equal(Color.FromArgb(0, 0x80, 0).ToArgb(), ColorAt(form.txtCss, "c */").ToArgb());
			Assert.Equal(Color.FromArgb(0x80, 0, 0).ToArgb(), ColorAt(form.txtCss, ".box").ToArgb());
			Assert.Equal(Color.Red.ToArgb(), ColorAt(form.txtCss, "margin").ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), ColorAt(form.txtCss, "0;").ToArgb());
		}

		[Fact]
		public void TheElementAtTheCaretAndTheElementsASelectorMatchesAreMarked()
		{
			Load(form.txtCss, ".box p {\n\tmargin: 0;\n}\n");
			Load(form.txtHtml, "<div class=\"box\"><p>abc</p></div>");
			// "<div class="box">" is 17 characters, so offset 18 is the 'p' of "<p>". Calling the
			// timer handler directly marks that element and leaves the caret at 18.
			form.txtHtml.Select(18, 0);
			Editor.Click(form, "tmrHtmlHighlight_Tick");
			Assert.True(Editor.Get<bool>(form.txtHtml, "mark"));
			Assert.Equal(18, form.txtHtml.SelectionStart);

			form.txtHtml.ResetMark();
			// Makes the CSS pane the active one. Offset 13 falls inside "margin" (".box p {\n\t"
			// is 10 characters), so nothing is marked in HTML. Offset 3 lies in the selector ".box
			// p", which marks both the selector and the HTML it matches.
			Editor.Set(form, "selected", form.txtCss);
			form.txtCss.Select(13, 0);
			Editor.Click(form, "tmrHtmlHighlight_Tick");
			Assert.False(Editor.Get<bool>(form.txtHtml, "mark"));
			form.txtCss.Select(3, 0);
			Editor.Click(form, "tmrHtmlHighlight_Tick");
			Assert.True(Editor.Get<bool>(form.txtCss, "mark"));
			Assert.True(Editor.Get<bool>(form.txtHtml, "mark"));
		}
	}
}
