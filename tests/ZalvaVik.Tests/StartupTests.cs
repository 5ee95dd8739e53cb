/*
 * Tests the start of the program and the options file. Main is run while a modal watcher closes
 * the main window as soon as it shows, so the exit path writes the config file. Other tests set
 * options, save them, load them back and compare. They also check the defaults, which come from
 * the editor's option loader or from a config file that lacks some entries.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik.Tests
{
	/// <summary>Job 1 (start) and job 2 (options saved on exit and restored).</summary>
	[Collection("Editor")]
	public class StartupTests
	{
		[Fact]
		public void StartOpensTheMainWindowAndSavesTheOptionsOnExit()
		{
			// The config file is deleted first, so the file checked after exit can only have been
			// written by this run.
			if (File.Exists(Editor.ConfigFile)) File.Delete(Editor.ConfigFile);
			EditForm shown = null;
			// Closing the window as soon as it appears lets Main return, so the save on exit
			// happens within the test.
			Editor.WhileModal(f => f is EditForm, f => { shown = (EditForm)f; f.Close(); },
				() => Editor.Call(typeof(Program), "Main"));
			Assert.NotNull(shown);
			Assert.Equal(Options.HtmlAcs.Length, Editor.Get<ToolStripMenuItem>(shown, "tsm挿入").DropDownItems.Count);
			Assert.Contains("id=\"short-cut-keys\"", File.ReadAllText(Editor.ConfigFile));
			File.Delete(Editor.ConfigFile);
		}

		[Fact]
		public void AMissingSettingsFileShowsAnErrorAndStopsTheStart()
		{
			bool found = true;
			// A settings file that does not exist makes the check return false after an OK box
			// that names the path.
			var text = Editor.AnswerMessageBox(DialogResult.OK, () => found = (bool)Editor.Call(typeof(Program), "CheckFile", "settings/none.acs"));
			Assert.False(found);
			Assert.Contains("settings/none.acs", text);
		}

		[Fact]
		public void OptionsAreSavedAndRestoredAtTheNextStart()
		{
			Editor.LoadOptions();
			Options.WindowSize = new Size(700, 500);
			Options.FilePaneVisible = false;
			Options.SplitOrientation1 = Orientation.Horizontal;
			Options.UndoCount = 40;
			Options.AutoComplete = false;
			Options.HtmlFormat.FormatType = SaveFormat.ElementNameToUpper;
			Options.HtmlFormat.IndentType = IndentType.TabChar;
			Options.Block = new EName[] { "div" };
			Options.ShortCutCommands[Keys.Q] = (CommandID)Options.HtmlAcs.IndexOf("b");
			Options.ShortCutCommands[Keys.W] = CommandID.整形;
			Options.FontConvert = true;
			Options.Save();
			// FontConvert is changed after the save, so true after loading proves that the value
			// came from the file.
			Options.FontConvert = false;

			Assert.True(Options.Load());
			File.Delete(Editor.ConfigFile);
			Assert.Equal(new Size(700, 500), Options.WindowSize);
			Assert.False(Options.FilePaneVisible);
			// Options not set here keep their defaults, such as HtmlPaneVisible true, the Ctrl+S
			// save command and CenterConvert false.
			Assert.True(Options.HtmlPaneVisible);
			Assert.Equal(Orientation.Horizontal, Options.SplitOrientation1);
			Assert.Equal(40, Options.UndoCount);
			Assert.False(Options.AutoComplete);
			Assert.Equal(SaveFormat.ElementNameToUpper, Options.HtmlFormat.FormatType);
			Assert.Equal(IndentType.TabChar, Options.HtmlFormat.IndentType);
			Assert.Equal(new EName[] { "div" }, Options.Block);
			Assert.Equal("b", Options.ShortCutCommands[Keys.Q].ToSettingText());
			Assert.Equal(CommandID.整形, Options.ShortCutCommands[Keys.W]);
			Assert.Equal(CommandID.上書き保存, Options.ShortCutCommands[Keys.S]);
			Assert.True(Options.FontConvert);
			Assert.False(Options.CenterConvert);
		}

		[Fact]
		public void AMissingOrIncompleteConfigFallsBackToDefaults()
		{
			Editor.LoadOptions();
			Assert.Equal(new Size(800, 600), Options.WindowSize);
			Assert.Equal(CommandID.基準フォルダの選択, Options.ShortCutCommands[Keys.O]);
			Assert.Contains((EName)"span", Options.Inline);

			Directory.CreateDirectory(Path.GetDirectoryName(Editor.ConfigFile));
			// Width is read from an element found by its id. The undo count "x" is not a number
			// and falls back to 500, and the height comes out as 460.
			File.WriteAllText(Editor.ConfigFile, "<html><body><span id=\"width\">640</span><p id=\"undo-count\">x</p>");
			Assert.True(Options.Load());
			File.Delete(Editor.ConfigFile);
			Assert.Equal(new Size(640, 460), Options.WindowSize);
			Assert.Equal(500, Options.UndoCount);
			Assert.True(Options.CssPaneVisible);
			// A file that exists but lacks the lists gives empty Inline and shortcut lists, not
			// the defaults that the file-less load above gave.
			Assert.Empty(Options.Inline);
			Assert.Empty(Options.ShortCutCommands);
		}
	}
}
