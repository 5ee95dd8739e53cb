/*
 * Tests the file pane of the editor form. Each test gets its own site folder and form, and Dispose
 * removes the folder that holds the site. Tests call the form's private handlers directly with
 * built event arguments, such as watcher events, double clicks, label edits and drops. They do so
 * after changing the disk themselves, so each handler finds the disk already in the state its
 * event reports.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZalvaVik.Tests
{
	/// <summary>Jobs 3 to 7: the file pane, opening files, CSS auto-load, new files, drag and drop.</summary>
	[Collection("Editor")]
	public class FilePaneTests : IDisposable
	{
		readonly string site = Editor.Site();
		readonly EditForm form = Editor.Open();

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(Path.GetDirectoryName(site), true);
		}

		[Fact]
		public void TheTreeListsFoldersAndKnownFilesAndFollowsTheDisk()
		{
			// A .txt file is not a known kind, so it must stay out of the three children asserted
			// below.
			File.WriteAllText(Path.Combine(site, "notes.txt"), "x");
			Editor.OpenFolder(form, site);
			var root = Editor.Get<TreeView>(form, "trvFiles").Nodes.Cast<TreeNode>().Single();
			Assert.Equal("site", root.Text);
			// Folders carry image 0 and the HTML page carries image 1. The order is sorted because
			// the tree's own order is not what is being tested.
			Assert.Equal(new[] { "css:0", "img:0", "index:1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex).OrderBy(s => s));
			Assert.Equal(2, Editor.Node(form, Path.Combine(site, "css", "style.css")).ImageIndex);
			Assert.Equal(4, Editor.Node(form, Path.Combine(site, "img", "pic.png")).ImageIndex);

			var created = Path.Combine(site, "about.htm");
			File.WriteAllText(created, "<p>");
			// The file is written before the handler runs, so the handler finds it on disk. The
			// node is looked up by its full path, and the node's Tag holds the extension.
			Editor.Call(form, "filePaneWatcher_Created", form, new FileSystemEventArgs(WatcherChangeTypes.Created, site, "about.htm"));
			Assert.Equal(".htm", Editor.Node(form, created).Tag);
			File.Move(created, Path.Combine(site, "about.css"));
			// RenamedEventArgs takes the new name first and the old name second, so this reports
			// about.htm becoming about.css. The node's image must switch to the stylesheet image,
			// 2.
			Editor.Call(form, "filePaneWatcher_Renamed", form, new RenamedEventArgs(WatcherChangeTypes.Renamed, site, "about.css", "about.htm"));
			Assert.Equal(2, Editor.Node(form, Path.Combine(site, "about.css")).ImageIndex);
			File.Delete(Path.Combine(site, "about.css"));
			Editor.Call(form, "filePaneWatcher_Deleted", form, new FileSystemEventArgs(WatcherChangeTypes.Deleted, site, "about.css"));
			// Nodes.Find searches by node Name, which holds the full path, so an empty result
			// means the node was removed.
			Assert.Empty(Editor.Get<TreeView>(form, "trvFiles").Nodes.Find(Path.Combine(site, "about.css"), true));
		}

		[Fact]
		public void OpeningFromTheTreeFillsThePanesWithTheDetectedEncoding()
		{
			// Code page 932 is Shift_JIS, and the page's meta charset names it, so opening the
			// page must pick that encoding rather than a default.
			var sjis = Encoding.GetEncoding(932);
			File.WriteAllBytes(Path.Combine(site, "sjis.html"), sjis.GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\"></head><body>日本語</body></html>"));
			Editor.OpenFolder(form, site);
			Editor.Call(form, "trvFiles_NodeMouseDoubleClick", form, new TreeNodeMouseClickEventArgs(Editor.Node(form, Path.Combine(site, "sjis.html")), MouseButtons.Left, 2, 0, 0));
			Assert.Contains("<body>日本語</body>", form.txtHtml.Text);
			Assert.Equal(932, Editor.Get<int>(form, "hEncodePage"));

			var tree = Editor.Get<TreeView>(form, "trvFiles");
			tree.SelectedNode = Editor.Node(form, Path.Combine(site, "css", "style.css"));
			Editor.Click(form, "開く");
			// The stylesheet opened with the 開く command fills the CSS pane. The text starts with
			// the @charset line followed by a newline.
			Assert.StartsWith("@charset \"utf-8\";\nbody {", form.txtCss.Text);

			// Encoding.Unicode writes UTF-16 little-endian with a byte order mark. Code page 1200
			// is expected once the page is opened through the UTF-16 command.
			File.WriteAllText(Path.Combine(site, "u16.html"), "<p>ユニコード</p>", Encoding.Unicode);
			// The folder is opened again so that the tree has a node for the file just written,
			// because no watcher event is raised here.
			Editor.OpenFolder(form, site);
			tree.SelectedNode = Editor.Node(form, Path.Combine(site, "u16.html"));
			Editor.Click(form, "tsiOpenUtf16_Click");
			Assert.Equal("<p>ユニコード</p>", form.txtHtml.Text);
			Assert.Equal(1200, Editor.Get<int>(form, "hEncodePage"));

			tree.SelectedNode = Editor.Node(form, Path.Combine(site, "img", "pic.png"));
			// Opening an image must show a separate visible window whose title names the file.
			// Closing it keeps the window from outliving the test.
			Editor.Click(form, "開く");
			var viewer = Editor.Get<Form>(form, "iv");
			Assert.True(viewer.Visible);
			Assert.Contains("pic.png", viewer.Text);
			viewer.Close();
		}

		[Fact]
		public void OpeningAPageLoadsTheStylesheetItLinks()
		{
			Editor.OpenFolder(form, site);
			// index.html links css/style.css. Opening the page must load that stylesheet into the
			// CSS pane and show its full path in the label.
			Editor.Call(form, "FileOpen", Editor.Node(form, Path.Combine(site, "index.html")), null);
			Assert.Equal(Path.Combine(site, "css", "style.css"), Editor.Get<Label>(form, "lblCssFileName").Text);
			Assert.Contains("color: red;", form.txtCss.Text);

			// HTML allows the head to be left out: such a page has no link and opens as any other.
			File.WriteAllText(Path.Combine(site, "nohead.html"), "<html>\n<body>\n<p>no head</p>\n</body>\n</html>");
			Editor.Call(form, "LoadHtmlFile", Path.Combine(site, "nohead.html"), null);
			Assert.Contains("<p>no head</p>", form.txtHtml.Text);
		}

		[Fact]
		public void NewFilesAndFoldersAreNumberedRenamedAndDeleted()
		{
			Editor.OpenFolder(form, site);
			var tree = Editor.Get<TreeView>(form, "trvFiles");
			tree.SelectedNode = Editor.Node(form, Path.Combine(site, "index.html"));
			// The selected node decides the folder. Creating a second document gives
			// 新規HTML文書1.html, because 新規HTML文書.html already exists.
			Editor.Click(form, "HTML文書の作成");
			Editor.Click(form, "HTML文書の作成");
			Editor.Get<ToolStripMenuItem>(form, "tsiスタイルシートの作成").PerformClick();
			Editor.Get<ToolStripMenuItem>(form, "tsiフォルダの作成").PerformClick();
			// Lets queued window messages run before the disk is checked.
			Application.DoEvents();
			Assert.True(File.Exists(Path.Combine(site, "新規HTML文書.html")));
			Assert.Contains("<title></title>", File.ReadAllText(Path.Combine(site, "新規HTML文書1.html")));
			Assert.StartsWith("@charset", File.ReadAllText(Path.Combine(site, "新規スタイルシート.css")));
			Assert.True(Directory.Exists(Path.Combine(site, "新しいフォルダ")));

			var node = Editor.Node(form, Path.Combine(site, "新規HTML文書1.html"));
			// The edited label has no extension, yet the file becomes about.html, and the node's
			// Name is re-keyed to the new full path.
			Editor.Call(form, "trvFiles_AfterLabelEdit", form, new NodeLabelEditEventArgs(node, "about"));
			Assert.True(File.Exists(Path.Combine(site, "about.html")));
			Assert.Equal(Path.Combine(site, "about.html"), node.Name);
			var folder = Editor.Node(form, Path.Combine(site, "css"));
			Editor.Call(form, "trvFiles_AfterLabelEdit", form, new NodeLabelEditEventArgs(folder, "styles"));
			// Renaming a folder must also re-key its children, so style.css is now found under
			// styles.
			Assert.Equal(Path.Combine(site, "styles", "style.css"), folder.Nodes.Cast<TreeNode>().Single().Name);

			tree.SelectedNode = node;
			// Answering No leaves the file in place. The second call answers Yes, and the returned
			// box text must name the file.
			Editor.AnswerMessageBox(DialogResult.No, () => Editor.Click(form, "削除"));
			Assert.True(File.Exists(Path.Combine(site, "about.html")));
			var text = Editor.AnswerMessageBox(DialogResult.Yes, () => Editor.Click(form, "削除"));
			Assert.Contains("about.html", text);
			Assert.False(File.Exists(Path.Combine(site, "about.html")));
			// A node that has been removed from its tree has a null TreeView.
			Assert.Null(node.TreeView);
		}

		[Fact]
		public void AFileDroppedOnAnEditorGoesInAsARelativeTagOrUrl()
		{
			Editor.OpenFolder(form, site);
			Editor.Call(form, "FileOpen", Editor.Node(form, Path.Combine(site, "index.html")), null);
			Drop(form.txtHtml, Path.Combine(site, "img", "pic.png"));
			// The caret is at 0 after opening, so the tag goes in front of <html>. The src is
			// relative to the page's folder.
			Assert.StartsWith("<img src=\"img/pic.png\" alt=\"\"><html>", form.txtHtml.Text);
			Drop(form.txtHtml, Path.Combine(site, "css", "style.css"));
			Assert.StartsWith("<link rel=\"stylesheet\" type=\"text/css\" href=\"css/style.css\">", form.txtHtml.Text);
			Drop(form.txtCss, Path.Combine(site, "img", "pic.png"));
			// The CSS pane holds css/style.css, so the image path is made relative to the css
			// folder and gains "../".
			Assert.StartsWith("url(\"../img/pic.png\")@charset", form.txtCss.Text);

			// This part fakes a drag inside the box itself: "cde" at index 2, three long, moved to
			// index 5, which is the end of that same selection. Dropping text onto its own
			// boundary must leave "abcdefg" unchanged.
			Editor.Load(form, form.txtCss, "abcdefg");
			Editor.Set(form.txtCss, "dragStart", 2);
			Editor.Set(form.txtCss, "dragLength", 3);
			Editor.Set(form.txtCss, "dropIndex", 5);
			Editor.Set(form.txtCss, "effect", DragDropEffects.Move);
			Editor.Call(form.txtCss, "OnQueryContinueDrag", new QueryContinueDragEventArgs(1, false, DragAction.Drop));
			Editor.Call(form.txtCss, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.UnicodeText, "cde"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
			Assert.Equal("abcdefg", form.txtCss.Text);
		}

		/// <summary>
		/// Builds a FileDrop data object holding a single path and passes it straight to OnDragDrop
		/// with the Link effect, with no drag through the system.
		/// </summary>
		static void Drop(ZenvatroRichTextBox box, string file)
		{
			var data = new DataObject(DataFormats.FileDrop, new[] { file });
			Editor.Call(box, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
		}
	}
}
