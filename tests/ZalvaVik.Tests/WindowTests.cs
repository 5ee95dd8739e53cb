/*
 * Drives the main window's dialogs and menus. The tests cover the options dialog, the shortcut-key
 * dialog, structure check mode, the insert menu, pane toggles and the help and version items.
 * Modal dialogs are filled and confirmed inside a watcher callback while the menu click that opens
 * them runs. Each test gets a fresh form, and its edited flag is cleared before the form is
 * disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik.Tests
{
	/// <summary>Jobs 12 to 15, 20 and 21: the option and shortcut dialogs, structure check, insert menu, view, help.</summary>
	[Collection("Editor")]
	public class WindowTests : IDisposable
	{
		readonly EditForm form = Editor.Open();

		public void Dispose()
		{
			Editor.Set(form, "hEdited", false);
			form.Dispose();
		}

		void LoadHtml(string text) { Editor.Load(form, form.txtHtml, text); }

		[Fact]
		public void TheOptionsDialogWritesTheFormatAndEditorOptionsOnOk()
		{
			Editor.WhileModal(f => f is OptionForm, dialog =>
			{
				// Space indenting is the default when the dialog opens. Each box set below must
				// reach Options only through OK.
				Assert.True(Editor.Control<RadioButton>(dialog, "rdoSpace").Checked);
				Editor.Control<RadioButton>(dialog, "rdoTab").Checked = true;
				Editor.Control<CheckBox>(dialog, "chkNameUpper").Checked = true;
				Editor.Control<CheckBox>(dialog, "chkOmitEndTag").Checked = true;
				Editor.Control<CheckBox>(dialog, "chkP").Checked = true;
				Editor.Control<CheckBox>(dialog, "chkFont").Checked = true;
				Editor.Control<CheckBox>(dialog, "chkAutoComplete").Checked = false;
				// Inline names may be split by a newline or a space. Both "b\r\ni span" forms give
				// b, i and span.
				Editor.Control<TextBox>(dialog, "txtInline").Text = "b\r\ni span";
				Editor.Control<Button>(dialog, "btnOK").PerformClick();
			}, () => Editor.Click(form, "HTML整形のオプション"));
			Assert.Equal(IndentType.TabChar, Options.HtmlFormat.IndentType);
			Assert.Equal(SaveFormat.ElementNameToUpper, Options.HtmlFormat.FormatType);
			Assert.True(Options.OmitEnd);
			Assert.Equal(new[] { EName.P }, Options.Omittable);
			Assert.True(Options.FontConvert);
			Assert.False(Options.AutoComplete);
			Assert.Equal(new EName[] { "b", "i", "span" }, Options.Inline);
		}

		[Fact]
		public void StructureCheckListsProblemsAndSelectsTheChosenNode()
		{
			LoadHtml("<html><head><title>t</title></head><body>\n<li>x</li></body></html>");
			// Checking the mode item shows the result list in place of the CSS pane. Unchecking it
			// brings the CSS pane back.
			Editor.Get<ToolStripMenuItem>(form, "tsi構文チェックモード").Checked = true;
			var list = Editor.Get<ListBox>(form, "lstStructCheck");
			Assert.True(list.Visible);
			Assert.False(form.txtCss.Visible);
			var result = (CheckResult)Assert.Single(list.Items.Cast<object>());
			Assert.Contains("li", result.Message);
			// Choosing a result moves the caret to the start of the node it reports, here the
			// "<li>" after the newline.
			list.SelectedIndex = 0;
			Assert.Equal(form.txtHtml.Text.IndexOf("<li>"), form.txtHtml.SelectionStart);
			Editor.Get<ToolStripMenuItem>(form, "tsi構文チェックモード").Checked = false;
			Assert.True(form.txtCss.Visible);
		}

		[Fact]
		public void TheInsertMenuWrapsTheSelectionInTags()
		{
			var items = Editor.Get<ToolStripMenuItem>(form, "tsm挿入").DropDownItems.Cast<ToolStripItem>().ToArray();
			// The insert menu has one item per HtmlAcs node, in the same order.
			Assert.Equal(Options.HtmlAcs.Select(n => n.Text), items.Select(i => i.Text));
			LoadHtml("say abc now");
			// Selects "abc". The b item wraps it in tags and keeps the same three characters
			// selected.
			form.txtHtml.Select(4, 3);
			items.Single(i => i.Text == "b").PerformClick();
			Assert.Equal("say <b>abc</b> now", form.txtHtml.Text);
			Assert.Equal("abc", form.txtHtml.SelectedText);
			Assert.Equal("太字", items.Single(i => i.Text == "b").ToolTipText);
		}

		[Fact]
		public void TheShortcutDialogAssignsCtrlKeysToCommandsAndInsertItems()
		{
			Editor.WhileModal(f => f is ShortCutForm, dialog =>
			{
				var keys = dialog.Controls.OfType<ListView>().Single();
				var command = dialog.Controls.OfType<ComboBox>().Single();
				keys.Items.Cast<ListViewItem>().Single(i => i.Text == "Ctrl+Q").Selected = true;
				// Ctrl+Q is given the insert item b.
				command.SelectedItem = "b";
				keys.Items.Cast<ListViewItem>().Single(i => i.Text == "Ctrl+S").Selected = true;
				// Selecting Ctrl+S shows its current command. Index 0 then clears it, so the save
				// item loses its shortcut.
				Assert.Equal("上書き保存", command.SelectedItem);
				command.SelectedIndex = 0;
				dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
			}, () => Editor.Click(form, "ショートカットキーの編集"));
			// tagItems is indexed like HtmlAcs, so this is the b insert item.
			var insertB = Editor.Get<ToolStripMenuItem[]>(form, "tagItems")[Options.HtmlAcs.IndexOf("b")];
			Assert.Equal(Keys.Control | Keys.Q, insertB.ShortcutKeys);
			Assert.Equal("Ctrl+Q", insertB.ShortcutKeyDisplayString);
			Assert.Equal(Keys.None, Editor.Get<ToolStripMenuItem>(form, "tsi上書き保存").ShortcutKeys);
			Assert.False(Options.ShortCutCommands.ContainsKey(Keys.S));
			LoadHtml("say abc now");
			form.txtHtml.Select(4, 3);
			// Ctrl+Q pressed in the HTML pane reaches the form before the text box.
			var message = Message.Create(form.txtHtml.Handle, 0x0100, (IntPtr)(int)Keys.Q, IntPtr.Zero);
			Assert.True((bool)Editor.Call(form, "ProcessCmdKey", message, Keys.Control | Keys.Q));
			Assert.Equal("say <b>abc</b> now", form.txtHtml.Text);

			Editor.WhileModal(f => f is ShortCutForm, dialog =>
			{
				var keys = dialog.Controls.OfType<ListView>().Single();
				keys.Items.Cast<ListViewItem>().Single(i => i.Text == "Ctrl+Q").Selected = true;
				dialog.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;
				// Cancel must discard the cleared Ctrl+Q, so b stays assigned.
				dialog.Controls.OfType<Button>().Single(b => b.Text == "キャンセル").PerformClick();
			}, () => Editor.Click(form, "ショートカットキーの編集"));
			Assert.Equal("b", Options.ShortCutCommands[Keys.Q].ToSettingText());
		}

		[Fact]
		public void PanesShowAndHideSplittersTurnAndF5HidesTheWindowWhileHeld()
		{
			var files = Editor.Get<ToolStripMenuItem>(form, "tsiファイルペイン");
			files.Checked = false;
			Editor.Click(form, "ファイルペイン");
			Assert.True(Editor.Get<SplitContainer>(form, "split1").Panel2Collapsed);
			Assert.False(Options.FilePaneVisible);

			Editor.Get<ToolStripMenuItem>(form, "tsiCSSペイン").Checked = false;
			// The CSS and HTML items are unchecked in turn. The form ends with the HTML half
			// collapsed and the CSS pane still visible, so the two are not hidden together here.
			Editor.Click(form, "CSSペイン");
			Editor.Get<ToolStripMenuItem>(form, "tsiHTMLペイン").Checked = false;
			Editor.Click(form, "HTMLペイン");
			var split3 = Editor.Get<SplitContainer>(form, "split3");
			Assert.True(split3.Panel1Collapsed);
			Assert.False(split3.Panel2Collapsed);
			Assert.True(Options.CssPaneVisible);

			Editor.Click(form, "split1_DoubleClick");
			Assert.Equal(Orientation.Horizontal, Editor.Get<SplitContainer>(form, "split1").Orientation);
			Assert.Equal(Orientation.Horizontal, Options.SplitOrientation1);

			// While F5 is held the window is fully transparent, and releasing it restores opacity
			// 1.
			Editor.Call(form, "EditForm_KeyDown", form, new KeyEventArgs(Keys.F5));
			Assert.Equal(0, form.Opacity);
			Editor.Call(form, "EditForm_KeyUp", form, new KeyEventArgs(Keys.F5));
			Assert.Equal(1, form.Opacity);
		}

		[Fact]
		public void HelpOpensTheManualInTheBrowserAndVersionShowsTheProgram()
		{
			var bin = Path.Combine(Path.GetTempPath(), "zalvavik-bin-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(bin);
			var opened = Path.Combine(bin, "opened");
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			var path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				Editor.Click(form, "ヘルプの表示");
				// The file is polled for up to 50 × 100 ms, or 5 seconds, because the process
				// starts without waiting. The extra pause lets the write finish.
				for (int i = 0; i < 50 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
				System.Threading.Thread.Sleep(100);
				Assert.Equal(Path.GetFullPath(Application.StartupPath + "/マニュアル.html"), File.ReadAllText(opened));
				Assert.Contains("<title>μHTML Editor マニュアル</title>", File.ReadAllText(File.ReadAllText(opened)));
			}
			finally
			{
				// The finally block restores PATH and removes the script folder even when an
				// assert fails.
				Environment.SetEnvironmentVariable("PATH", path);
				Directory.Delete(bin, true);
			}

			string text = null;
			Editor.WhileModal(f => f is VersionForm, dialog =>
			{
				// All control texts are joined so that the name and the assembly version can be
				// found wherever the dialog puts them.
				text = string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text));
				dialog.Controls.OfType<Button>().Single().PerformClick();
			}, () => Editor.Click(form, "バージョン情報"));
			Assert.Contains("μHTML Editor", text);
			Assert.Contains(typeof(EditForm).Assembly.GetName().Version.ToString(), text);
		}
	}
}
