/*
 * xUnit tests of saving and encodings, unsaved-change prompts, undo/redo and the clipboard, find
 * and replace, formatting, and editing keys. The tests drive the form through its private handlers
 * by reflection. Each instance gets a fresh EditForm and its own temporary folder. Dispose clears
 * the edited flags, disposes the form and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZalvaVik.Tests
{
	/// <summary>Jobs 8 to 11 and 19: saving, editing, find and replace, formatting, editing aids.</summary>
	[Collection("Editor")]
	public class EditingTests : IDisposable
	{
		readonly EditForm form = Editor.Open();
		/// <summary>
		/// Eight hex digits from a new GUID keep the folders of separate test instances apart.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "zalvavik-" + Guid.NewGuid().ToString("N").Substring(0, 8));

		public EditingTests() { Directory.CreateDirectory(folder); }

		public void Dispose()
		{
			Editor.Set(form, "hEdited", false);
			Editor.Set(form, "sEdited", false);
			form.Dispose();
			Directory.Delete(folder, true);
		}

		void Load(ZenvatroRichTextBox box, string text) { Editor.Load(form, box, text); }

		[Fact]
		public void SaveUsesTheDeclaredEncodingOverTheMenuAndSaveAsAsksForAName()
		{
			Load(form.txtHtml, "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\n<p>日本</p>");
			// Shift JIS is chosen in the menu, but the text declares utf-8, and the saved bytes
			// are UTF-8. With no file name yet, 上書き保存 opens the save dialog, which SaveAs answers.
			// Line breaks are written as Environment.NewLine.
			Editor.Call(form, "tsiEncodings_Click", Editor.Get<ToolStripMenuItem>(form, "tsiShiftJIS"), EventArgs.Empty);
			var path = Path.Combine(folder, "a.html");
			Editor.SaveAs(path, () => Editor.Click(form, "上書き保存"));
			Assert.Equal("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">" + Environment.NewLine + "<p>日本</p>",
				File.ReadAllText(path, Encoding.UTF8));
			Assert.Equal(path, Editor.Get<Label>(form, "lblHtmlFileName").Text);
			Assert.Equal(path + "を保存しました。", form.stlMain.Text);

			// Without a charset declaration, the menu's Shift JIS (code page 932) is used. This
			// time the save goes to the path already shown in lblHtmlFileName, with no dialog, and
			// clears hEdited.
			Load(form.txtHtml, "<p>日本</p>");
			Editor.Call(form, "tsiEncodings_Click", Editor.Get<ToolStripMenuItem>(form, "tsiShiftJIS"), EventArgs.Empty);
			Editor.Click(form, "上書き保存");
			Assert.Equal(Encoding.GetEncoding(932).GetBytes("<p>日本</p>"), File.ReadAllBytes(path));
			Assert.False(Editor.Get<bool>(form, "hEdited"));

			// Pointing the file name at a missing folder makes the save fail with a message box
			// while hEdited stays true. On closing, after the prompt and the failure message are
			// answered, Cancel stays set and the window stays open.
			Editor.Get<Label>(form, "lblHtmlFileName").Text = Path.Combine(folder, "gone", "a.html");
			Editor.Type(form.txtHtml, "x");
			Assert.Contains("ファイルの保存に失敗しました。", Editor.AnswerMessageBox(DialogResult.OK, () => Editor.Click(form, "上書き保存")));
			Assert.True(Editor.Get<bool>(form, "hEdited"));
			var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Editor.AnswerMessageBox(DialogResult.Yes, () => Editor.AnswerMessageBox(DialogResult.OK, () => Editor.Call(form, "EditForm_FormClosing", form, closing)));
			Assert.True(closing.Cancel);
		}

		[Fact]
		public void UnsavedChangesAreAskedForOnOpenAndOnClose()
		{
			// Opening b.html from the file tree while the text is changed asks to save first.
			// Cancel keeps the edited text, and a Cancel on close keeps the window open.
			var other = Path.Combine(folder, "b.html");
			File.WriteAllText(other, "<p>b</p>");
			Load(form.txtHtml, "<p>a</p>");
			Editor.Type(form.txtHtml, "x");
			Assert.True(Editor.Get<bool>(form, "hEdited"));
			Editor.OpenFolder(form, folder);
			var node = Editor.Node(form, other);
			var text = Editor.AnswerMessageBox(DialogResult.Cancel, () => Editor.Call(form, "FileOpen", node, null));
			Assert.Contains("は変更されています。保存しますか?", text);
			Assert.Equal("x<p>a</p>", form.txtHtml.Text);

			var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Editor.AnswerMessageBox(DialogResult.Cancel, () => Editor.Call(form, "EditForm_FormClosing", form, closing));
			Assert.True(closing.Cancel);

			// Answering No discards the change and loads b.html. With nothing edited, closing
			// shows no message box, so no answer is set up for one.
			Editor.AnswerMessageBox(DialogResult.No, () => Editor.Call(form, "FileOpen", node, null));
			Assert.Equal("<p>b</p>", form.txtHtml.Text);
			closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Editor.Call(form, "EditForm_FormClosing", form, closing);
			Assert.False(closing.Cancel);
		}

		[Fact]
		public void UndoRedoCutCopyPasteAndTheUndoList()
		{
			Load(form.txtHtml, "<p>abc</p>");
			// Selection 3..6 is "abc". After cut, paste and two undos, the history is empty, so
			// the undo menu item is disabled, and redo reapplies the cut.
			form.txtHtml.Select(3, 3);
			Editor.Click(form, "切り取り");
			Assert.Equal("<p></p>", form.txtHtml.Text);
			Assert.Equal("abc", Clipboard.GetText());
			form.txtHtml.Select(0, 0);
			Editor.Click(form, "貼り付け");
			Assert.Equal("abc<p></p>", form.txtHtml.Text);
			Editor.Click(form, "元に戻す");
			Assert.Equal("<p></p>", form.txtHtml.Text);
			Editor.Click(form, "元に戻す");
			Assert.Equal("<p>abc</p>", form.txtHtml.Text);
			Assert.False(Editor.Get<ToolStripMenuItem>(form, "tsi元に戻す").Enabled);
			Editor.Click(form, "やり直し");
			Assert.Equal("<p></p>", form.txtHtml.Text);

			form.txtHtml.Select(0, 3);
			Editor.Click(form, "コピー");
			Assert.Equal("<p>", Clipboard.GetText());
			Editor.Click(form, "全て選択");
			Assert.Equal(form.txtHtml.TextLength, form.txtHtml.SelectionLength);

			// Ctrl+F12 opens the undo list window, held in the private uManager field. Typing 'z'
			// afterwards shows up in its last entry, with the character in quotes.
			Editor.Call(form, "EditForm_KeyDown", form, new KeyEventArgs(Keys.F12 | Keys.Control));
			var list = Editor.Get<Form>(form, "uManager").Controls.OfType<ListBox>().Single();
			form.txtHtml.Select(0, 0);
			Editor.Type(form.txtHtml, "z");
			Assert.Contains("'z'", list.Items[list.Items.Count - 1].ToString());
		}

		[Fact]
		public void PastedLinesUndoAndRedoWithoutHanging()
		{
			Load(form.txtHtml, "<p>a</p>\n<p>b</p>\n");
			form.txtHtml.Select(form.txtHtml.TextLength, 0);
			// The multi-line paste at the end is undone and redone. Typing 'q' afterwards checks
			// that the editor still responds and that redo restored both pasted lines.
			form.txtHtml.Paste("<i>1</i>\n<i>2</i>\n");
			Editor.Click(form, "元に戻す");
			Assert.Equal("<p>a</p>\n<p>b</p>\n", form.txtHtml.Text);
			Editor.Click(form, "やり直し");
			form.txtHtml.Select(0, 0);
			Editor.Type(form.txtHtml, "q");
			Assert.Equal("q<p>a</p>\n<p>b</p>\n<i>1</i>\n<i>2</i>\n", form.txtHtml.Text);
		}

		[Fact]
		public void EnterOverASelectedLineReplacesItAndUndoesInOneStep()
		{
			Load(form.txtHtml, "line one\n<p>Second para</p>\nthird\n");
			// Selection 0..8 is "line one". Enter replaces it with a newline, giving the leading
			// "\n\n", and one undo restores it.
			form.txtHtml.Select(0, 8);
			Editor.Key(form.txtHtml, Keys.Return, '\r');
			Assert.Equal("\n\n<p>Second para</p>\nthird\n", form.txtHtml.Text);
			Assert.True(Editor.Get<ToolStripMenuItem>(form, "tsi元に戻す").Enabled);
			Editor.Click(form, "元に戻す");
			Assert.Equal("line one\n<p>Second para</p>\nthird\n", form.txtHtml.Text);
			Editor.Click(form, "やり直し");
			Assert.Equal("\n\n<p>Second para</p>\nthird\n", form.txtHtml.Text);
		}

		[Fact]
		public void FindReplaceAndSelectorSearch()
		{
			Load(form.txtHtml, "<p class=\"a\">one</p>\n<p>One two</p>\n");
			Editor.Click(form, "置換");
			var find = Editor.Get<FindForm>(form, "findForm");
			Editor.Control<ComboBox>(find, "txtFind").Text = "one";
			Editor.Control<ComboBox>(find, "txtReplace").Text = "1\\t";
			// With chkLS checked, only the lowercase "one" matches, and 置換 replaces the first
			// match after the caret. Without chkEscape, "1\t" is inserted literally. The find text
			// enters the combo history once.
			Editor.Control<CheckBox>(find, "chkLS").Checked = true;
			form.txtHtml.Select(0, 0);
			Editor.Call(find, "置換", find, EventArgs.Empty);
			Assert.Equal("<p class=\"a\">1\\t</p>\n<p>One two</p>\n", form.txtHtml.Text);
			Assert.Equal("one", Assert.Single(Editor.Control<ComboBox>(find, "txtFind").Items));

			Editor.Click(form, "元に戻す");
			// With chkLS off, "One" also matches, and chkEscape turns \t into a real tab in the
			// replacement.
			Editor.Control<CheckBox>(find, "chkLS").Checked = false;
			Editor.Control<CheckBox>(find, "chkEscape").Checked = true;
			Editor.Call(find, "すべて置換", find, EventArgs.Empty);
			Assert.Equal("<p class=\"a\">1\t</p>\n<p>1\t two</p>\n", form.txtHtml.Text);

			Editor.Control<ComboBox>(find, "txtFind").Text = "(\\d)\\t";
			Editor.Control<ComboBox>(find, "txtReplace").Text = "[$1]";
			// In regex mode, $1 in the replacement inserts the captured digit.
			Editor.Control<CheckBox>(find, "chkRegex").Checked = true;
			Editor.Call(find, "すべて置換", find, EventArgs.Empty);
			Assert.Equal("<p class=\"a\">[1]</p>\n<p>[1] two</p>\n", form.txtHtml.Text);

			Editor.Control<ComboBox>(find, "txtFind").Text = "\\[(\\d)\\]";
			Editor.Control<ComboBox>(find, "txtReplace").Text = "<[$1]>";
			form.txtHtml.Select(0, 0);
			// Each 置換 call replaces the next match, so two calls change both "[1]".
			Editor.Call(find, "置換", find, EventArgs.Empty);
			Editor.Call(find, "置換", find, EventArgs.Empty);
			Assert.Equal("<p class=\"a\"><[1]></p>\n<p><[1]> two</p>\n", form.txtHtml.Text);

			Editor.Control<ComboBox>(find, "txtFind").Text = "p.a";
			// In selector mode, "p.a" is reported in the status bar and marks the matching element
			// instead of selecting text.
			Editor.Control<CheckBox>(find, "chkSelector").Checked = true;
			Editor.Call(find, "検索", find, EventArgs.Empty);
			Assert.Equal("セレクタ\"p.a\",大文字と小文字を区別しない", form.stlMain.Text);
			Assert.True(Editor.Get<bool>(form.txtHtml, "mark"));
			find.Close();
		}

		[Fact]
		public void TheFindWindowShowsItsOptionsBelowTheTextInBothModes()
		{
			Load(form.txtHtml, "<p>One one</p>");
			Editor.Click(form, "置換");
			var find = Editor.Get<FindForm>(form, "findForm");
			var options = Editor.Control<Panel>(find, "pnlOptions");
			// In replace mode, the options panel must lie below the replace panel, and in find
			// mode below the find box, fully inside the client area both times.
			Assert.InRange(options.Top, Editor.Control<Panel>(find, "pnlReplace").Bottom, find.ClientSize.Height - options.Height);
			Editor.Click(form, "検索");
			Assert.InRange(options.Top, Editor.Control<ComboBox>(find, "txtFind").Bottom, find.ClientSize.Height - options.Height);
			// Closing because the owner closes is not cancelled.
			var closing = new FormClosingEventArgs(CloseReason.FormOwnerClosing, false);
			Editor.Call(find, "FindForm_FormClosing", find, closing);
			Assert.False(closing.Cancel);
			find.Close();
		}

		[Fact]
		public void FormatFollowsTheFormatOptions()
		{
			// Sets tab indentation, upper-case element names, an omittable li end tag, and the
			// font and center conversions before loading.
			Options.HtmlFormat.IndentType = Zenvatro.IndentType.TabChar;
			Options.HtmlFormat.FormatType = Zenvatro.Html.SaveFormat.ElementNameToUpper;
			Options.Omittable = new Zenvatro.Html.EName[] { "li" };
			Options.FontConvert = true;
			Options.CenterConvert = true;
			Load(form.txtHtml, "<html><body><center>c</center><ul><li>a</li></ul><p><font size=\"4\" color=\"red\">x</font></p></body>\n</html>");
			form.txtHtml.Select(form.txtHtml.TextLength, 0);
			// Typing a space first marks the text as edited before formatting.
			Editor.Type(form.txtHtml, " ");
			Editor.Click(form, "整形");
			var text = form.txtHtml.Text;
			// Expected results: center becomes a DIV with text-align, li loses its end tag, and
			// font size 4 becomes font-size: medium. Start tags are upper case while the asserted
			// end tags stay lower case.
			Assert.Contains("\n\t\t<DIV style=\"text-align: center;\">\n\t\t\tc\n\t\t</div>", text);
			Assert.Contains("\n\t\t\t<LI>a\n", text);
			Assert.Contains("<SPAN style=\" font-size: medium; color: red;\">x</span>", text);
			Assert.True(Editor.Get<bool>(form, "hEdited"));
		}

		[Fact]
		public void TabIndentsLinesEnterKeepsTheIndentAndShiftEnterAddsBr()
		{
			Load(form.txtHtml, "<ul>\n<li>a</li>\n<li>b</li>\n</ul>");
			// Selection 5..27 covers both li lines. Tab indents each by two spaces, and Shift+Tab
			// removes them again.
			form.txtHtml.Select(5, 22);
			Editor.Key(form.txtHtml, Keys.Tab, '\t');
			Assert.Equal("<ul>\n  <li>a</li>\n  <li>b</li>\n</ul>", form.txtHtml.Text);
			Editor.Key(form.txtHtml, Keys.Tab | Keys.Shift, '\t');
			Assert.Equal("<ul>\n<li>a</li>\n<li>b</li>\n</ul>", form.txtHtml.Text);

			Load(form.txtHtml, "<ul>\n  <li>a</li>\n</ul>");
			// Offset 17 is the end of "  <li>a</li>", and Enter there repeats its two-space
			// indent. 26 is the new length: 4+1+12+1+2+1+5. It takes two undos to return to the
			// loaded text.
			form.txtHtml.Select(17, 0);
			Editor.Type(form.txtHtml, "\n");
			Assert.Equal("<ul>\n  <li>a</li>\n  \n</ul>", form.txtHtml.Text);
			Assert.Equal("2行", Editor.Get<ToolStripStatusLabel>(form, "stlRow").Text);
			Assert.Equal("2列", Editor.Get<ToolStripStatusLabel>(form, "stlCol").Text);
			Assert.Equal("26文字", Editor.Get<ToolStripStatusLabel>(form, "stlLength").Text);
			Editor.Click(form, "元に戻す");
			Editor.Click(form, "元に戻す");
			Assert.Equal("<ul>\n  <li>a</li>\n</ul>", form.txtHtml.Text);

			// Shift+Enter appends "<br>" before the line break.
			Editor.Key(form.txtHtml, Keys.Return | Keys.Shift, '\r');
			Assert.StartsWith("<ul>\n  <li>a</li><br>\n", form.txtHtml.Text);

			Load(form.txtCss, "p {\n\tcolor: red;\n}");
			// Offset 16 is the end of "\tcolor: red;". Enter keeps the tab, so the caret is at 16
			// + "\n\t" = 18. With sCompleter cleared, Shift+Enter adds another indented empty
			// line.
			form.txtCss.Select(16, 0);
			Editor.Type(form.txtCss, "\n");
			Assert.Equal("p {\n\tcolor: red;\n\t\n}", form.txtCss.Text);
			Assert.Equal(18, form.txtCss.SelectionStart);
			Editor.Set(form, "sCompleter", null);
			Editor.Key(form.txtCss, Keys.Return | Keys.Shift, '\r');
			Assert.Equal("p {\n\tcolor: red;\n\t\n\t\n}", form.txtCss.Text);
		}
	}
}
