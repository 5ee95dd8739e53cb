/*
 * Runs the main editor window: a file tree over a chosen base folder, an HTML box and a CSS box,
 * and a structure-check list that can take the CSS box's place. Files opened from the tree load
 * into one of the two boxes with a detected or chosen encoding. They are saved with the encoding
 * their own text declares, or else with the remembered code page. Unsaved changes are tracked per
 * box through hEdited and sEdited, which also colour the file-name labels. The selected field
 * records which box last took focus and routes edit commands, saves, the encoding menu and the
 * caret readout. One 300 ms timer, restarted as the caret rests, highlights either the HTML node
 * under the caret or the HTML elements matched by the CSS selector under the caret, using the
 * document that ParseHtml last stored in hDoc.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Zenvatro.Html;
using System.Text.RegularExpressions;
using System.Drawing;

namespace ZalvaVik {
	/// <summary>
	/// メインウィンドウの部分クラス
	/// </summary>
	public partial class EditForm : Form {
		// タグ挿入用メニューの配列
		ToolStripMenuItem[] tagItems;

		/// <summary>
		/// Matches the run of spaces and tabs at the start of a line; Multiline lets a match begin
		/// after any newline, so Enter handling can copy the indent of the line the caret left.
		/// </summary>
		private Regex FirstSpace = new Regex(@"^[ \t]+", RegexOptions.Compiled | RegexOptions.Multiline);
		/// <summary>
		/// Matches only newlines followed by another character, so a trailing newline gets no
		/// indent: "a\nb\n" indented with a tab becomes "a\n\tb\n".
		/// </summary>
		private Regex InnerReturn = new Regex("\n(?=.)", RegexOptions.Compiled);
		/// <summary>
		/// Matches '&lt;' plus a letter-and-digit run such as "&lt;h1"; callers accept it only when
		/// it starts exactly at the '&lt;' they found.
		/// </summary>
		private Regex ElementName = new Regex("<[a-zA-Z1-6]+", RegexOptions.Compiled);
		/// <summary>
		/// RightToLeft makes a match begun at the caret search leftward, so the property name just
		/// typed is found; the lookbehind requires a brace, semicolon or whitespace before it, and
		/// trailing whitespace is included and trimmed by the caller.
		/// </summary>
		private Regex PropertyNameName = new Regex(@"(?<=[{; \t\n])[-_a-zA-Z1-9]+[ \t\n]*", RegexOptions.Compiled | RegexOptions.RightToLeft);
		/// <summary>
		/// Captures the value of an encoding="..." declaration or of a charset=... parameter; the
		/// first match in the text decides the save encoding.
		/// </summary>
		private Regex HtmlEncodingName = new Regex(@"(?<=encoding=['""]).+?(?=['""])|(?<=charset=).+?(?=[\s'"";])", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private Regex CssEncodingName = new Regex(@"(?<=@charset ['""]).+?(?=['""])", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// The edit box that last received focus; starts as the HTML box and is switched by
		/// txtBoth_Enter and by tag insertion.
		/// </summary>
		ZenvatroRichTextBox selected;
		/// <summary>
		/// Both completers stay null when AutoComplete is off, so every use below checks for null
		/// first.
		/// </summary>
		AutoCompleter hCompleter;
		AutoCompleter sCompleter;
		/// <summary>
		/// Created anew on each Ctrl+F12; UndoRedoEnableChange refreshes its list while it is open.
		/// </summary>
		UndoManager uManager;
		FindForm findForm;
		/// <summary>
		/// One image viewer is reused for every image opened until the user closes it.
		/// </summary>
		ImageView iv;
		/// <summary>
		/// Empty until a folder is opened; afterwards it holds the parent of the tree's root
		/// folder, so rootDirectory + "/" + node.FullPath rebuilds a node's path.
		/// </summary>
		string rootDirectory = "";

		/// <summary>
		/// Last parse of the HTML box; null until ParseHtml first runs, and the highlight timer
		/// does nothing while it is null.
		/// </summary>
		HDocument hDoc;
		/// <summary>
		/// Cleared while the structure list's data source is replaced, so the resulting selection
		/// events do not move the caret.
		/// </summary>
		bool checkEventFlag = true;
		/// <summary>
		/// True between a box's BeginEditLine and EndEditLine; while set, caret moves do not
		/// restart the highlight timer.
		/// </summary>
		bool hEditing;
		bool sEditing;
		/// <summary>
		/// Code page used to save a box whose text declares no valid encoding, and the value the
		/// encoding menu shows as checked.
		/// </summary>
		int hEncodePage;
		int sEncodePage;
		/// <summary>
		/// Tree nodes of the files loaded in each box, used to update the file-name labels when a
		/// node is renamed; null when the file was not found in the tree.
		/// </summary>
		TreeNode hFileNode;
		TreeNode sFileNode;
		/// <summary>
		/// Set when key-down has already handled Tab, so the KeyPress for that same Tab is
		/// swallowed instead of inserting a second tab character.
		/// </summary>
		bool tabHandled;
		/// <summary>
		/// Armed by Shift+Space, by Shift+Tab with no selection, or by Shift+Enter in the CSS box;
		/// the next KeyPress starts CSS completion, and every KeyPress clears the flag.
		/// </summary>
		bool sCompleteStartFlag = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EditForm() {
			// Must come first: every later step touches the designer's controls.
			InitializeComponent();
			// Set before anything can call ShowEncoding or UndoRedoEnableChange, which read it.
			selected = txtHtml;

			//設定をロード
			SetOptions();

			//タグ挿入メニューを作成
			tagItems = new ToolStripMenuItem[Options.HtmlAcs.Length];
			// Item i is built from Options.HtmlAcs[i], so tagItems shares that index and
			// SetShortCutKey can map a non-negative command value straight to a menu item; the
			// handler wraps the selection in "<Text>" and the entry's After text.
			tsm挿入.AddTagMenu((item, i) => {
				tagItems[i] = item;
				var ac = Options.HtmlAcs[i];
				item.Click += タグの挿入("<" + ac.Text + ">", ac.After);
				item.ToolTipText = ac.Comment;
			});
			// Mono takes a menu item's shortcut keys only once the item has its parent, which it
			// gets when the drop-down is laid out.
			tsm挿入.DropDown.PerformLayout();

			//ショートカットキーを適用
			SetShortCutKey();

			//自動補完機能とシンタックスハイライトを適用
			if (Options.AutoComplete) {
				// Completers are attached only when enabled in the settings; the key handlers
				// treat a null completer as completion being off.
				hCompleter = AutoCompleter.Apply(txtHtml, toolTip1, Options.HtmlAcs);
				sCompleter = AutoCompleter.Apply(txtCss, toolTip1, Options.CssAcs);
			}
			if (Options.SyntaxHighlight) {
				// Only the HTML box gets a range setter, which widens each recolouring to whole
				// tags and comments; the CSS box recolours the range it is given.
				SyntaxHighlighter.Apply(txtHtml, Options.HtmlShs, HtmlHighlightRangeSetter);
				SyntaxHighlighter.Apply(txtCss, Options.CssShs, null);
			}

			//ウィンドウサイズの設定
			if (Options.WindowSize.IsEmpty) {
				// An empty size is how FormClosing records a maximized window.
				WindowState = FormWindowState.Maximized;
			} else {
				Size = Options.WindowSize;
			}

			//エンコードメニューにタグを割り当て
			tsiUTF8.Tag = 65001;
			// Each encoding item carries its code page as a boxed int; ShowEncoding compares with
			// Equals and tsiEncodings_Click unboxes it with an (int) cast.
			tsiUTF16.Tag = 1200;
			tsiShiftJIS.Tag = 932;
			tsiEUCJP.Tag = 51932;
			// Both boxes start with the page the Shift_JIS item carries, until a load or save sets
			// their own.
			hEncodePage = 932;
			sEncodePage = 932;

			//編集領域の設定
			txtHtml.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
			// The converters turn a dropped file path into markup relative to the file open in
			// that box.
			txtHtml.FileNameConverter = HtmlFileNameConverter;
			txtHtml.AutoWordSelection = false;
			txtHtml.KeyPress += txtHtml_KeyPress;
			txtHtml.Font = Options.EditFont;

			txtCss.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
			txtCss.FileNameConverter = CssFileNameConverter;
			txtCss.AutoWordSelection = false;
			txtCss.KeyPress += txtCss_KeyPress;
			txtCss.Font = Options.EditFont;

			//起動引数を調べて、ファイルが指定されていたら開く
			var args = Environment.GetCommandLineArgs();
			// Only a rooted first argument is used; a folder is opened as the tree root, and for a
			// file its folder is opened.
			if (args.Length >= 2 && Path.IsPathRooted(args[1])) {
				rootDirectory = Directory.Exists(args[1]) ? args[1] : Path.GetDirectoryName(args[1]);
				filePaneWatcher.Path = rootDirectory;
				trvFiles.Nodes.Clear();
				OpenDirectory(trvFiles.Nodes, rootDirectory);
				// After the tree is built, the root moves to the parent so node.FullPath, which
				// starts with the root folder's name, resolves to real paths.
				rootDirectory = Path.GetDirectoryName(rootDirectory);
				trvFiles.Nodes[0].Expand();
				var ext = Path.GetExtension(args[1]).ToLower();
				if (ext == ".html" || ext == ".htm" || ext == ".xml" || ext == ".xhtml" || ext == ".xht") {
					// Tree nodes are keyed by full path, so Find returns the node for the
					// argument; FirstOrDefault gives null when the file is not in the tree.
					hFileNode = trvFiles.Nodes.Find(args[1], true).FirstOrDefault();
					LoadHtmlFile(args[1]);
				} else if (ext == ".css") {
					sFileNode = trvFiles.Nodes.Find(args[1], true).FirstOrDefault();
					LoadCssFile(args[1]);
				}
			}

			//編集フラグを初期化
			hEdited = false;
			sEdited = false;
			// The labels are painted directly as well, because the hEdited and sEdited setters
			// repaint only when the value changes.
			lblHtmlFileName.BackColor = Color.MintCream;
			lblCssFileName.BackColor = Color.MintCream;
		}

		/// <summary>
		/// アクティブな編集中コントロールを取得する
		/// </summary>
		public ZenvatroRichTextBox ActiveChild {
			get {
				return selected;
			}
		}

		/// <summary>
		/// Form表示時の処理
		/// </summary>
		void EditForm_Shown(object sender, EventArgs e) {
			txtHtml.Select();
		}

		/// <summary>
		/// ショートカットキーをメニューに登録する
		/// </summary>
		void SetShortCutKey() {
			// Each entry pairs a key with a command value: non-negative values index the
			// tag-insertion items and are ignored when out of range, negative values name fixed
			// menu commands.
			foreach (var item in Options.ShortCutCommands) {
				ToolStripMenuItem cmd = null, cmd2 = null;
				if (item.Value >= 0) {
					if ((int)item.Value < tagItems.Length) {
						cmd = tagItems[(int)item.Value];
					}
				} else {
					switch (item.Value) {
					case CommandID.やり直し:
						cmd = tsiやり直し;
						break;
					case CommandID.基準フォルダの選択:
						cmd = tsi基準フォルダの選択;
						break;
					case CommandID.検索:
						cmd = tsi検索;
						break;
					case CommandID.元に戻す:
						cmd = tsi元に戻す;
						break;
					case CommandID.HTML文書の作成:
						cmd = tsiHTML文書の作成;
						break;
					case CommandID.スタイルシートの作成:
						cmd = tsiスタイルシートの作成;
						break;
					case CommandID.フォルダの作成:
						cmd = tsiフォルダの作成;
						break;
					case CommandID.切り取り:
						cmd = tsi切り取り;
						break;
					case CommandID.全て選択:
						cmd = tsi全て選択;
						break;
					case CommandID.置換:
						cmd = tsi置換;
						break;
					case CommandID.貼り付け:
						cmd = tsi貼り付け;
						break;
					case CommandID.上書き保存:
						cmd = tsi上書き保存;
						// Commands with a second item give it the same key with Shift added, so a
						// key S bound to save yields Ctrl+S for save and Ctrl+Shift+S for save-as.
						cmd2 = tsi名前を付けて保存;
						break;
					case CommandID.コピー:
						cmd = tsiコピー;
						cmd2 = tsiリッチテキストとしてコピー;
						break;
					case CommandID.整形:
						cmd = tsi整形;
						break;
					}
				}

				if (cmd != null) {
					// The Ctrl modifier is added here, so the settings hold only the bare key.
					cmd.ShortcutKeys = Keys.Control | item.Key;
					cmd.ShowShortcutKeys = true;
					cmd.ShortcutKeyDisplayString = "Ctrl+" + item.Key.ToKeyChar();
				}

				if (cmd2 != null) {
					cmd2.ShortcutKeys = Keys.Shift | Keys.Control | item.Key;
					cmd2.ShowShortcutKeys = true;
					cmd2.ShortcutKeyDisplayString = "Ctrl+Shift+" + item.Key.ToKeyChar();
				}
			}
		}

		/// <summary>
		/// ショートカットキーを設定するメニューすべてを初期化する
		/// </summary>
		void ResetShortCutKey() {
			// Clears every item SetShortCutKey can assign, both fixed commands, the two Shift
			// variants and all tag items, so keys removed in the settings do not stay bound.
			ResetShortCutKey(tsiコピー);
			ResetShortCutKey(tsiやり直し);
			ResetShortCutKey(tsi基準フォルダの選択);
			ResetShortCutKey(tsi検索);
			ResetShortCutKey(tsi元に戻す);
			ResetShortCutKey(tsi上書き保存);
			ResetShortCutKey(tsiHTML文書の作成);
			ResetShortCutKey(tsiスタイルシートの作成);
			ResetShortCutKey(tsiフォルダの作成);
			ResetShortCutKey(tsi切り取り);
			ResetShortCutKey(tsi全て選択);
			ResetShortCutKey(tsi置換);
			ResetShortCutKey(tsi貼り付け);
			ResetShortCutKey(tsi名前を付けて保存);
			ResetShortCutKey(tsiリッチテキストとしてコピー);
			ResetShortCutKey(tsi整形);
			Array.ForEach(tagItems, ResetShortCutKey);
		}

		/// <summary>
		/// ショートカットキー設定を初期化する
		/// </summary>
		void ResetShortCutKey(ToolStripMenuItem item) {
			item.ShortcutKeys = Keys.None;
			item.ShowShortcutKeys = false;
			item.ShortcutKeyDisplayString = null;
		}

		/// <summary>
		/// 設定からエディタの表示を設定する
		/// </summary>
		void SetOptions() {
			// Setting Checked raises CheckedChanged only when it differs from the designer's
			// checked state, so hidden panes get collapsed through the same handlers the View menu
			// uses.
			tsiファイルペイン.Checked = Options.FilePaneVisible;
			tsiHTMLペイン.Checked = Options.HtmlPaneVisible;
			tsiCSSペイン.Checked = Options.CssPaneVisible;
			split1.Orientation = Options.SplitOrientation1;
			split3.Orientation = Options.SplitOrientation3;
		}

		/// <summary>
		/// 分割線のダブルクリック処理
		/// </summary>
		void split1_DoubleClick(object sender, EventArgs e) {
			// Each double-click on a divider flips its orientation and stores it, so the next
			// start restores the same layout.
			split1.Orientation = (split1.Orientation == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical);
			Options.SplitOrientation1 = split1.Orientation;
		}

		/// <summary>
		/// 分割線のダブルクリック処理
		/// </summary>
		void split3_DoubleClick(object sender, EventArgs e) {
			split3.Orientation = (split3.Orientation == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical);
			Options.SplitOrientation3 = split3.Orientation;
		}

		/// <summary>
		/// ファイルツリーのダブルクリック処理
		/// </summary>
		void trvFiles_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
			FileOpen(e.Node);
		}

		/// <summary>
		/// ファイルツリーのキー入力処理
		/// </summary>
		void trvFiles_KeyDown(object sender, KeyEventArgs e) {
			// Only file nodes can be deleted: icon 0 is a folder and icon 5 a folder that could
			// not be read. The file at the node's full-path key is deleted after confirmation and
			// the node is removed.
			if (e.KeyCode == Keys.Delete && (trvFiles.SelectedNode != null) && trvFiles.SelectedNode.ImageIndex != 0 && trvFiles.SelectedNode.ImageIndex != 5 && MessageBox.Show(trvFiles.SelectedNode.Name + "を完全に削除してもよろしいですか？", "μHTML Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
				File.Delete(trvFiles.SelectedNode.Name);
				trvFiles.SelectedNode.Remove();
			}
		}

		/// <summary>
		/// ファイルツリーのラベル編集開始処理
		/// </summary>
		void trvFiles_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// Folders that could not be read cannot be renamed.
			if (e.Node.ImageIndex == 5) {
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// ファイルツリーのラベル編集終了処理
		/// </summary>
		void trvFiles_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// A null label means the edit ended without a change and an empty one is refused; both
			// keep the old name.
			if (string.IsNullOrEmpty(e.Label)) {
				e.CancelEdit = true;
				return;
			}
			if (e.Node.ImageIndex == 0) {
				// Folder names are checked against invalid path characters, while file names below
				// use the stricter invalid file-name set.
				char[] c = System.IO.Path.GetInvalidPathChars();
				if (c.Any(m => e.Label.Contains(m))) {
					e.CancelEdit = true;
					return;
				}
				//フォルダの名前を変更
				var oldFullPath = Path.GetFullPath(rootDirectory + "/" + e.Node.FullPath);
				var index = oldFullPath.Length - e.Node.Text.Length;
				var newFullPath = oldFullPath.Substring(0, index) + e.Label;
				try {
					Directory.Move(oldFullPath, newFullPath);
					// The key is updated so later Find calls by full path still reach this node.
					e.Node.Name = newFullPath;
					// The new label is applied first, so the child paths are built from it.
					e.Node.Text = e.Label;
					// Recomputes every descendant's key, tooltip and open-file label from the
					// updated tree path.
					ResetNodeName(e.Node.Nodes);
					// Folders built by OpenDirectory carry no Tag, so the tooltip shows only the
					// name.
					e.Node.ToolTipText = e.Node.Text + e.Node.Tag;
				} catch (Exception ex) {
					MessageBox.Show(ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					e.CancelEdit = true;
				}
			} else {
				char[] c = Path.GetInvalidFileNameChars();
				if (c.Any(m => e.Label.Contains(m))) {
					e.CancelEdit = true;
					return;
				}
				//ファイルの名前を変更
				var oldFullPath = Path.GetFullPath(rootDirectory + "/" + e.Node.FullPath + e.Node.Tag);
				var index = oldFullPath.Length - e.Node.Text.Length - e.Node.Tag.ToString().Length;
				var newFullPath = oldFullPath.Substring(0, index) + e.Label + e.Node.Tag;
				try {
					File.Move(oldFullPath, newFullPath);
					e.Node.Name = newFullPath;
					// Keeps the label of an open file pointing at the new path, since saving
					// writes to the label's text.
					if (e.Node == hFileNode) {
						lblHtmlFileName.Text = e.Node.Name;
					} else if (e.Node == sFileNode) {
						lblCssFileName.Text = e.Node.Name;
					}
					e.Node.ToolTipText = e.Node.Text + e.Node.Tag;
				} catch (Exception ex) {
					MessageBox.Show(ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					e.CancelEdit = true;
				}
			}
		}

		/// <summary>
		/// ファイルツリーのドラッグ開始処理
		/// </summary>
		void trvFiles_ItemDrag(object sender, ItemDragEventArgs e) {
			// The node's full-path key is offered as a dropped file, which the edit boxes can take
			// and turn into markup through their file-name converters.
			DoDragDrop(new DataObject(DataFormats.FileDrop, new string[] { ((TreeNode)e.Item).Name }), DragDropEffects.Link);
		}

		/// <summary>
		/// ファイルツリーのノードクリック処理
		/// </summary>
		void trvFiles_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				// Right-clicking first selects the node under the pointer so the context menu acts
				// on it; empty space yields null and clears the selection.
				trvFiles.SelectedNode = trvFiles.GetNodeAt(e.Location);
			}
		}

		/// <summary>
		/// ファイルツリーのノード名を再設定する
		/// </summary>
		/// <param name="nodes"></param>
		void ResetNodeName(TreeNodeCollection nodes) {
			// Recursive: FullPath reflects the current Text of every ancestor, so keys stay
			// correct after a folder rename.
			foreach (TreeNode n in nodes) {
				n.Name = Path.GetFullPath(rootDirectory + "/" + n.FullPath + n.Tag);
				if (n == hFileNode) {
					lblHtmlFileName.Text = n.Name;
				} else if (n == sFileNode) {
					lblCssFileName.Text = n.Name;
				}
				n.ToolTipText = n.Text + n.Tag;
				ResetNodeName(n.Nodes);
			}
		}

		/// <summary>
		/// ディレクトリを開く
		/// </summary>
		void OpenDirectory(TreeNodeCollection nodes, string path) {
			// Each folder node is keyed by its full path with the folder name as text; subfolders
			// are added first, then files grouped by type in the order listed.
			string name = Path.GetFileName(path);
			var n = nodes.Add(Path.GetFullPath(path), name, 0, 0);
			n.ContextMenuStrip = FileMenu;
			try {
				foreach (var item in Directory.EnumerateDirectories(path)) {
					OpenDirectory(n.Nodes, item);
				}
				// Any exception while listing marks the node with icon 5 and an access-denied
				// tooltip; children added before the failure are kept.
				AddFileNode(n.Nodes, path, "*.htm?", 1);
				AddFileNode(n.Nodes, path, "*.xhtml", 1);
				AddFileNode(n.Nodes, path, "*.xht", 1);
				AddFileNode(n.Nodes, path, "*.xml", 1);
				AddFileNode(n.Nodes, path, "*.css", 2);
				AddFileNode(n.Nodes, path, "*.js", 3);
				AddFileNode(n.Nodes, path, "*.gif", 4);
				AddFileNode(n.Nodes, path, "*.jpg", 4);
				AddFileNode(n.Nodes, path, "*.png", 4);
			} catch {
				n.ImageIndex = 5;
				n.SelectedImageIndex = 5;
				n.ToolTipText = n.Name + "へのアクセスは拒否されました";
			}
		}

		/// <summary>
		/// ファイルをファイルツリーに追加する
		/// </summary>
		void AddFileNode(TreeNodeCollection nodes, string path, string searchPattern, int imageID) {
			foreach (var fName in Directory.EnumerateFiles(path, searchPattern, SearchOption.TopDirectoryOnly)) {
				// File nodes are keyed by full path, show the name without extension, and keep the
				// extension with its dot in Tag; the image index encodes the file type.
				var n = nodes.Add(fName, Path.GetFileNameWithoutExtension(fName), imageID, imageID);
				n.Tag = Path.GetExtension(fName);
				n.ToolTipText = n.Text + n.Tag;
				n.ContextMenuStrip = FileMenu;
			}
		}

		/// <summary>
		/// ファイルツリーのノードをを開く
		/// </summary>
		void FileOpen(TreeNode node, Encoding encoding = null) {
			// The path is rebuilt from the tree, not from the key; folders fail File.Exists and
			// are skipped, so opening one does nothing here.
			var path = Path.GetFullPath(rootDirectory + "/" + node.FullPath + node.Tag);
			if (Path.IsPathRooted(path) && File.Exists(path)) {
				//カーソルを変更
				var oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try {
					#region 開く
					var ext = Path.GetExtension(path).ToLower();
					if (ext == ".html" || ext == ".htm" || ext == ".xml" || ext == ".xhtml" || ext == ".xht") {
						// A true result means the user cancelled or the pending save did not
						// happen, so the box keeps its current text.
						if (CheckHtmlEdit())
							return;
						// The node is recorded before loading so the label update on rename
						// follows this file.
						hFileNode = node;
						try {
							LoadHtmlFile(path, encoding);
						} catch (Exception ex) {
							System.Windows.Forms.MessageBox.Show("\"" + node.Name + "\"の読み込みに失敗しました。\n" + ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					} else if (ext == ".css") {
						if (CheckCssEdit())
							return;
						sFileNode = node;
						try {
							LoadCssFile(path, encoding);
						} catch (Exception ex) {
							System.Windows.Forms.MessageBox.Show("\"" + node.Name + "\"の読み込みに失敗しました。\n" + ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					} else if (ext == ".png" || ext == ".jpg" || ext == ".gif") {
						// A closed viewer is replaced by a new one; an open one switches image and
						// comes to the front. Other file types such as scripts are not opened.
						if (iv == null || iv.IsDisposed) {
							iv = new ImageView(node.Name);
							iv.Show(this);
						} else {
							iv.ChangeImage(node.Name);
							iv.Activate();
						}
					}
					#endregion
				} finally {
					Cursor.Current = oldCursor;
				}
			}
		}

		/// <summary>
		/// Htmlファイルをしてエディタコントロールを設定を読み込む
		/// </summary>
		/// <param name="path"></param>
		void LoadHtmlFile(string path, Encoding encoding = null) {
			using (var stream = File.OpenRead(path)) {
				if (encoding == null) {
					// Without an explicit encoding, the file is sniffed for a declared one, and
					// Encoding.Default is the fallback.
					encoding = HDocument.FindEncoding(stream) ?? Encoding.Default;
				}
				// Recorded so later saves and the encoding menu use the page the file was read
				// with.
				hEncodePage = encoding.CodePage;
				txtHtml.LoadFile(stream, encoding);
			}
			hEdited = false;
			lblHtmlFileName.Text = Path.GetFullPath(path);
			ShowEncoding();

			// With CSS auto-load on, the first head link that is a stylesheet with an href is
			// looked for and its file loaded into the CSS box.
			if (!Options.CssAutoLoad)
				return;
			var doc = HDocument.Parse(txtHtml.Text);
			var link = doc.Root?.Element(EName.Head)?.Elements(EName.Link).FirstOrDefault((Func<HElement, bool>)new Zenvatro.Css.SSelector("[rel='stylesheet'][href]"));
			if (link == null)
				return;
			Application.DoEvents();
			// The href is resolved against the HTML file's folder by switching the process's
			// current directory and restoring it: for C:\site\index.html and href "css/main.css"
			// the result is C:\site\css\main.css.
			var currentDirectory = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Path.GetDirectoryName(path);
			var cssPath = Path.GetFullPath(link.Attribute(AName.HRef).Text);
			Environment.CurrentDirectory = currentDirectory;
			// Only an existing .css file is loaded, and only when the CSS box's pending changes
			// are saved or discarded; the node may be null when the file is outside the tree.
			if (File.Exists(cssPath) && cssPath.ToLower().EndsWith(".css")) {
				if (CheckCssEdit())
					return;
				sFileNode = trvFiles.Nodes.Find(cssPath, true).FirstOrDefault();
				LoadCssFile(cssPath);
				return;
			}
			//エンコードメニューにチェックをつける
			ShowEncoding();
		}

		/// <summary>
		/// Cssファイルを読んで、エディタコントロールを設定を読み込む
		/// </summary>
		/// <param name="path"></param>
		void LoadCssFile(string path, Encoding encoding = null) {
			using (var stream = File.OpenRead(path)) {
				if (encoding == null) {
					// Same sniffing as for HTML, using the CSS parser's encoding detection.
					encoding = Zenvatro.Css.SDocument.FindEncoding(stream) ?? Encoding.Default;
				}
				sEncodePage = encoding.CodePage;
				txtCss.LoadFile(stream, encoding);
			}
			sEdited = false;
			lblCssFileName.Text = Path.GetFullPath(path);
			//エンコードメニューにチェックをつける
			ShowEncoding();
		}

		/// <summary>
		/// ファイル名が変更されたときの処理
		/// </summary>
		void filePaneWatcher_Renamed(object sender, RenamedEventArgs e) {
			// Renames are tracked only for types shown in the tree and for names without an
			// extension, which covers folders named without a dot.
			var ext = Path.GetExtension(e.OldFullPath);
			if (ext != ".html" && ext != ".htm" && ext != ".xml" && ext != ".xhtml" && ext != ".xht" &&
				ext != ".css" && ext != ".js" && ext != ".gif" && ext != ".jpg" && ext != ".png" && ext != "") {
				return;
			}

			// Nodes are keyed by full path, so the old path finds the node to update.
			var nodes = trvFiles.Nodes.Find(e.OldFullPath, true);
			if (nodes == null || nodes.Length == 0)
				return;

			ext = Path.GetExtension(e.FullPath);
			int imageID = 0;
			if (ext == ".html" || ext == ".htm" || ext == ".xml" || ext == ".xhtml" || ext == ".xht") {
				imageID = 1;
			} else if (ext == ".css") {
				imageID = 2;
			} else if (ext == ".js") {
				imageID = 3;
			} else if (ext == ".gif" || ext == ".jpg" || ext == ".png") {
				imageID = 4;
			} else if (Directory.Exists(e.FullPath)) {
				imageID = 0;
			} else {
				nodes[0].Remove();
				return;
			}
			nodes[0].Text = Path.GetFileNameWithoutExtension(e.FullPath);
			nodes[0].Tag = ext;
			// The key is rebuilt from the tree path after Text and Tag change, then every
			// descendant's key is refreshed for a renamed folder.
			nodes[0].Name = Path.GetFullPath(rootDirectory + "/" + nodes[0].FullPath + nodes[0].Tag);
			nodes[0].ImageIndex = imageID;
			nodes[0].ToolTipText = nodes[0].Text + nodes[0].Tag;
			nodes[0].SelectedImageIndex = imageID;
			ResetNodeName(nodes[0].Nodes);
		}

		/// <summary>
		/// ファイルが追加されたときの処理
		/// </summary>
		void filePaneWatcher_Created(object sender, FileSystemEventArgs e) {
			// Only shown file types and folders get nodes; the icon index follows the same type
			// table as OpenDirectory.
			var ext = Path.GetExtension(e.FullPath);
			int imageID = 0;
			if (ext == ".html" || ext == ".htm" || ext == ".xml" || ext == ".xhtml" || ext == ".xht") {
				imageID = 1;
			} else if (ext == ".css") {
				imageID = 2;
			} else if (ext == ".js") {
				imageID = 3;
			} else if (ext == ".gif" || ext == ".jpg" || ext == ".png") {
				imageID = 4;
			} else if (Directory.Exists(e.FullPath)) {
				imageID = 0;
			} else {
				return;
			}
			// A node already keyed by this path, such as one the create commands added themselves,
			// is not duplicated.
			var found = trvFiles.Nodes.Find(e.FullPath, true);
			if (found != null && found.Length > 0)
				return;
			// The parent is found by the containing folder's full path; items outside the tree are
			// ignored.
			var nodes = trvFiles.Nodes.Find(Path.GetDirectoryName(e.FullPath), true);
			if (nodes == null || nodes.Length == 0)
				return;
			TreeNode t = nodes[0].Nodes.Add(e.FullPath, Path.GetFileNameWithoutExtension(e.FullPath), imageID, imageID);
			t.Tag = Path.GetExtension(e.FullPath);
			t.ToolTipText = t.Text + t.Tag;
			t.ContextMenuStrip = FileMenu;
		}

		/// <summary>
		/// ファイルが削除されたときの処理
		/// </summary>
		void filePaneWatcher_Deleted(object sender, FileSystemEventArgs e) {
			//エクスプローラからファイルが削除されたときの処理
			var nodes = trvFiles.Nodes.Find(e.FullPath, true);
			if (nodes == null || nodes.Length == 0)
				return;
			nodes[0].Remove();
		}

		/// <summary>
		/// Opening with a chosen encoding is offered only for HTML (icon 1) and CSS (icon 2) nodes.
		/// </summary>
		void FileMenu_Opening(object sender, CancelEventArgs e) {
			tsiエンコードを指定して開く.Enabled = (trvFiles.SelectedNode != null) && (trvFiles.SelectedNode.ImageIndex == 1 || trvFiles.SelectedNode.ImageIndex == 2);
		}

		void 開く(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				FileOpen(trvFiles.SelectedNode);
			}
		}

		void 名前の変更(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				// Starts in-place editing, which goes through the Before/AfterLabelEdit handlers
				// that perform the rename on disk.
				trvFiles.SelectedNode.BeginEdit();
			}
		}

		void 削除(object sender, EventArgs e) {
			// Same rules as the Delete key in the tree: files only, with confirmation.
			if (trvFiles.SelectedNode != null && trvFiles.SelectedNode.ImageIndex != 0 && trvFiles.SelectedNode.ImageIndex != 5 && MessageBox.Show(trvFiles.SelectedNode.Name + "を完全に削除してもよろしいですか？", "μHTML Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
				File.Delete(trvFiles.SelectedNode.Name);
				trvFiles.SelectedNode.Remove();
			}
		}

		void tsiOpenUtf8_Click(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				// An explicit encoding skips detection in LoadHtmlFile or LoadCssFile.
				FileOpen(trvFiles.SelectedNode, Encoding.UTF8);
			}
		}

		void tsiOpenUtf16_Click(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				// Encoding.Unicode is little-endian UTF-16.
				FileOpen(trvFiles.SelectedNode, Encoding.Unicode);
			}
		}

		void tsiOpenShiftJis_Click(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				FileOpen(trvFiles.SelectedNode, Encoding.GetEncoding(932));
			}
		}

		void tsiOpenEucJp_Click(object sender, EventArgs e) {
			if (trvFiles.SelectedNode != null) {
				FileOpen(trvFiles.SelectedNode, Encoding.GetEncoding(51932));
			}
		}

		/// <summary>
		/// HTML編集領域用のファイル名コンバータ
		/// </summary>
		string HtmlFileNameConverter(string arg) {
			// The dropped path is made relative to the open HTML file; null means no relative form
			// was produced and the path is returned unchanged without markup.
			var result = arg.GetRelativePath(lblHtmlFileName.Text);
			if (result == null)
				return arg;
			switch (Path.GetExtension(result)) {
			case ".png":
			case ".jpg":
			case ".gif":
				// A result of img/a.png becomes <img src="img/a.png" alt="">; stylesheets become
				// link elements, scripts script elements, anything else an empty anchor.
				return string.Format("<img src=\"{0}\" alt=\"\">", result);
			case ".css":
				return string.Format("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\">", result);
			case ".js":
				return string.Format("<script type=\"text/javascript\" src=\"{0}\"></script>", result);
			}
			return string.Format("<a href=\"{0}\"></a>", result);
		}

		/// <summary>
		/// CSS編集領域用のファイル名コンバータ
		/// </summary>
		string CssFileNameConverter(string arg) {
			// The relative path, or the original one when none is produced, is wrapped as a CSS
			// url() value.
			return string.Format("url(\"{0}\")", arg.GetRelativePath(lblCssFileName.Text) ?? arg);
		}

		/// <summary>
		/// シンタックスシンハイライトの範囲を取得するメソッド
		/// </summary>
		void HtmlHighlightRangeSetter(ref int start, ref int length, string text) {
			//スペースしかなかったら終了
			if (string.IsNullOrWhiteSpace(text.Substring(start, length))) {
				// A range of only whitespace gets zero length, so nothing is recoloured.
				length = 0;
				return;
			}

			var end = start + length;

			//この文字が属している可能性のあるコメント部分を特定する
			var commentStart = text.LastIndexOf("<!--", end);
			// The last comment opener at or before the end is compared with the last closer at or
			// before the start; an opener after the closer means the range may lie inside an open
			// comment.
			var commentEnd = text.LastIndexOf("-->", start);

			if (commentStart > commentEnd) {
				// Inside a comment the start moves back to the opener, or, if the opener is inside
				// the range, to the nearest '<' before the start; the end moves past the next
				// closer when that closer lies at or beyond end-3.
				if (commentStart < start)
					start = commentStart;
				else {
					var tagStart = text.LastIndexOf('<', start);
					if (tagStart >= 0)
						start = tagStart;
				}
				var endTagStart = text.IndexOf("-->", commentStart);
				if (endTagStart >= end - 3)
					end = endTagStart + 3;
			} else {
				// Outside a comment the start moves back to the nearest '<', so a whole tag is
				// recoloured.
				commentStart = text.LastIndexOf('<', start);
				if (commentStart >= 0)
					start = commentStart;
			}

			//この文字が属している可能性のある要素を特定する
			if (end < text.Length - 2) {
				var c = Color.Empty;
				// Reads the colour of the character after the range; a green channel of 128
				// extends the end to the next comment opener or to the end of the text.
				txtHtml.ZenvatroUpdate(() => {
					txtHtml.Select(end + 1, 1);
					c = txtHtml.SelectionColor;
				});

				if (c.G == 128) {
					var index = text.IndexOf("<!--", end);
					if (index == -1)
						index = text.Length;
					end = index;
				} else {
					// Otherwise the end moves past the '>' closing the last tag opened at or
					// before it. For "<p>ab</p>" with start 4 and length 1, the start becomes 0
					// and the end 9, so all of "<p>ab</p>" is recoloured.
					commentStart = text.LastIndexOf('<', end);
					if (commentStart >= 0) {
						commentStart = text.IndexOf('>', commentStart);
						if (commentStart >= end)
							end = commentStart + 1;
					}
				}
			}

			length = end - start;
		}

		void 基準フォルダの選択(object sender, EventArgs e) {
			var fb = new FolderBrowserDialog();
			fb.ShowNewFolderButton = false;
			if (fb.ShowDialog(this) == DialogResult.OK) {
				// An empty path is ignored; the watcher is pointed at the new folder before the
				// tree is rebuilt.
				if (fb.SelectedPath != "") {
					//カーソルを変更
					var oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					rootDirectory = fb.SelectedPath;
					filePaneWatcher.Path = fb.SelectedPath;
					trvFiles.Nodes.Clear();
					OpenDirectory(trvFiles.Nodes, rootDirectory);
					// Same root rule as the constructor: the stored root is the parent of the
					// folder shown as the tree's root.
					rootDirectory = Path.GetDirectoryName(rootDirectory);
					trvFiles.TopNode.Expand();
					Cursor.Current = oldCursor;
				}
			}
		}

		/// <summary>
		/// HTML文書の新規作成
		/// </summary>
		void HTML文書の作成(object sender, EventArgs e) {
			// Needs a selected node to know where to create the file.
			if (trvFiles.SelectedNode == null)
				return;
			//ファイル作成
			var doc = new HDocument {
				new HElement("html") {
					new HElement("head") {
						// The new document declares the system default encoding, which is also the
						// encoding CreateFile writes with.
						new HElement("meta",
							HAttribute.Create(AName.HttpEquiv, "Content-Type"),
							HAttribute.Create(AName.Content, "text/html; charset=" + Encoding.Default.WebName)
						),
						new HElement("title")
					},
					new HElement("body") {
						""
					}
				}
			};
			var node = trvFiles.SelectedNode;
			// Any node not showing the folder icon is replaced by its parent, so the file goes
			// beside a selected file.
			if (node.ImageIndex != 0)
				node = node.Parent;
			var path = Path.GetFullPath(node.Name + "/新規HTML文書");
			// Newlines are converted to the platform's line ending, and CreateFile picks a free
			// name.
			path = CreateFile(path, ".html", doc.ToString(0, Options.HtmlFormat).Replace("\n", Environment.NewLine));
			node = node.Nodes.Add(path, Path.GetFileNameWithoutExtension(path), 1, 1);
			node.Tag = ".html";
			node.ContextMenuStrip = FileMenu;
			// Pending messages are processed before BeginEdit puts the new node into rename mode.
			Application.DoEvents();
			node.BeginEdit();
		}

		/// <summary>
		/// スタイルシートの新規作成
		/// </summary>
		void スタイルシートの作成(object sender, EventArgs e) {
			if (trvFiles.SelectedNode == null)
				return;
			//ファイル作成
			var node = trvFiles.SelectedNode;
			if (node.ImageIndex != 0)
				node = node.Parent;
			var path = Path.GetFullPath(node.Name + "/新規スタイルシート");
			// The new stylesheet holds only a @charset rule naming the default encoding, matching
			// the encoding CreateFile writes with.
			path = CreateFile(path, ".css", "@charset \"" + Encoding.Default.WebName + "\";");
			node = node.Nodes.Add(path, Path.GetFileNameWithoutExtension(path), 2, 2);
			node.Tag = ".css";
			node.ContextMenuStrip = FileMenu;
			Application.DoEvents();
			node.BeginEdit();
		}

		/// <summary>
		/// フォルダの新規作成
		/// </summary>
		void フォルダの作成(object sender, EventArgs e) {
			if (trvFiles.SelectedNode == null)
				return;
			//ディレクトリ作成
			var node = trvFiles.SelectedNode;
			if (node.ImageIndex != 0)
				node = node.Parent;
			var path = Path.GetFullPath(node.Name + "/新しいフォルダ");
			// A taken name gets the first free numeric suffix: 新しいフォルダ, then 新しいフォルダ1, 新しいフォルダ2
			// and so on.
			if (Directory.Exists(path)) {
				var i = 1;
				for (; Directory.Exists(path + i.ToString()); i++) ;
				path = path + i.ToString();
			}
			Directory.CreateDirectory(path);
			node = node.Nodes.Add(path, Path.GetFileName(path), 0, 0);
			node.ContextMenuStrip = FileMenu;
			Application.DoEvents();
			node.BeginEdit();
		}

		/// <summary>
		/// 上書き保存
		/// </summary>
		void 上書き保存(object sender, EventArgs e) {
			// Saves the box that last had focus; a box with no file name falls through to save-as.
			if (selected == txtHtml) {
				if (lblHtmlFileName.Text == "") {
					名前を付けて保存(sender, e);
					return;
				} else {
					SaveHtml(lblHtmlFileName.Text);
				}
			} else {
				if (lblCssFileName.Text == "") {
					名前を付けて保存(sender, e);
					return;
				} else {
					SaveCss(lblCssFileName.Text);
				}
			}
		}

		/// <summary>
		/// 名前を付けて保存
		/// </summary>
		void 名前を付けて保存(object sender, EventArgs e) {
			if (selected == txtHtml) {
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "HTML文書|*.html;*.htm|XHTML文書|*.xhtml;*.xht;*.xml|すべてのファイル|*.*";
				if (rootDirectory != "") {
					sfd.InitialDirectory = rootDirectory;
				}
				sfd.AddExtension = true;
				sfd.RestoreDirectory = false;
				if (sfd.ShowDialog(this) == DialogResult.OK) {
					// The label is set before saving, so it names the chosen file even if the
					// write then fails.
					lblHtmlFileName.Text = sfd.FileName;
					SaveHtml(sfd.FileName);
				}
			} else {
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "カスケードスタイルシート|*.css|すべてのファイル|*.*";
				if (rootDirectory != "") {
					sfd.InitialDirectory = rootDirectory;
				}
				sfd.AddExtension = true;
				sfd.RestoreDirectory = false;
				if (sfd.ShowDialog(this) == DialogResult.OK) {
					lblCssFileName.Text = sfd.FileName;
					SaveCss(sfd.FileName);
				}
			}
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		void 終了(object sender, EventArgs e) {
			Close();
		}

		void CreateNode(string path, string extension, int imageID) {
		}

		/// <summary>
		/// ファイルを作成する
		/// </summary>
		string CreateFile(string path, string extension, string contents) {
			// Numbered names are tried from 1 upward, so with 新規HTML文書.html taken the file becomes
			// 新規HTML文書1.html, or the next free number.
			if (File.Exists(path + extension)) {
				int i = 1;
				for (; File.Exists(path + i.ToString() + extension); i++) ;
				path = path + i.ToString();
			}
			path = path + extension;
			StreamWriter sw = null;
			try {
				// Written with Encoding.Default; on failure a message is shown and the path is
				// still returned to the caller.
				sw = new StreamWriter(path, false, Encoding.Default);
				sw.Write(contents);
			} catch (Exception ex) {
				MessageBox.Show("ファイルを作成できませんでした。\n" + ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			} finally {
				if (sw != null)
					sw.Close();
			}
			return path;
		}

		/// <summary>
		/// HTMLファイルを保存する
		/// </summary>
		void SaveHtml(string path) {
			var text = txtHtml.Text;
			// An encoding named in the text wins over the menu's choice when the platform
			// recognises the name; text containing charset=utf-8 saves as UTF-8 and the page is
			// remembered.
			var m = HtmlEncodingName.Match(text);
			Encoding encoding = null;
			if (m.Success) {
				try {
					encoding = Encoding.GetEncoding(m.ToString());
				} catch {
					encoding = null;
				}
			}
			if (encoding == null) {
				encoding = Encoding.GetEncoding(hEncodePage);
			}
			// The page actually used is remembered, so the encoding menu then shows the declared
			// encoding.
			hEncodePage = encoding.CodePage;
			// The edited flag is cleared only after a successful write, which lets CheckHtmlEdit
			// read it as the save result.
			if (!SaveGeneric(path, encoding, text))
				return;
			hEdited = false;
			ShowEncoding();
		}

		/// <summary>
		/// CSSファイルを保存する
		/// </summary>
		void SaveCss(string path) {
			var text = txtCss.Text;
			// Same rule as SaveHtml, with the @charset rule as the declaration.
			var m = CssEncodingName.Match(text);
			Encoding encoding = null;
			if (m.Success) {
				try {
					encoding = Encoding.GetEncoding(m.ToString());
				} catch {
					encoding = null;
				}
			}
			if (encoding == null) {
				encoding = Encoding.GetEncoding(sEncodePage);
			}
			sEncodePage = encoding.CodePage;
			if (!SaveGeneric(path, encoding, text))
				return;
			sEdited = false;
			ShowEncoding();
		}

		/// <summary>
		/// ファイルを保存
		/// </summary>
		bool SaveGeneric(string path, Encoding encoding, string contents) {
			StreamWriter sw = null;
			try {
				// Overwrites the file; the box's text uses bare newlines, which are converted to
				// the platform line ending on write.
				sw = new StreamWriter(path, false, encoding);
				sw.Write(contents.Replace("\n", Environment.NewLine));
			} catch (Exception ex) {
				MessageBox.Show("ファイルの保存に失敗しました。\n" + ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			} finally {
				if (sw != null) {
					sw.Close();
				}
			}
			// Success is reported in the status bar; failure is reported by a message box and a
			// false return.
			stlMain.Text = path + "を保存しました。";
			return true;
		}

		/// <summary>
		/// 元に戻す
		/// </summary>
		void 元に戻す(object sender, EventArgs e) {
			//「元に戻す」の実行
			if (selected.CanUndo) {
				// Both actions work on the focused box and then refresh the enabled state of the
				// undo and redo buttons.
				selected.Undo();
			}
			UndoRedoEnableChange();
		}

		/// <summary>
		/// やり直す
		/// </summary>
		void やり直し(object sender, EventArgs e) {
			//「やり直し」の実行
			if (selected.CanRedo) {
				selected.Redo();
			}
			UndoRedoEnableChange();
		}

		/// <summary>
		/// 切り取る
		/// </summary>
		void 切り取り(object sender, EventArgs e) {
			//選択した部分を切り取る
			selected.Cut();
			// Cut and paste mark the focused box's file as changed.
			if (selected == txtHtml)
				hEdited = true;
			else
				sEdited = true;
			UndoRedoEnableChange();
		}

		/// <summary>
		/// コピーする
		/// </summary>
		void コピー(object sender, EventArgs e) {
			//選択した部分をコピーする
			selected.Copy();
		}

		/// <summary>
		/// RTF形式でコピー
		/// </summary>
		void RTF形式でコピー(object sender, EventArgs e) {
			//選択した部分をコピーする
			((TextBoxBase)selected).Copy();
		}

		/// <summary>
		/// 貼り付け
		/// </summary>
		void 貼り付け(object sender, EventArgs e) {
			//コピーまたは切り取られた部分を貼り付ける
			selected.Paste();
			if (selected == txtHtml)
				hEdited = true;
			else
				sEdited = true;
			UndoRedoEnableChange();
		}

		/// <summary>
		/// 検索
		/// </summary>
		void 検索(object sender, EventArgs e) {
			//CTRL+Fが押されたを処理テキストボックスで調べる
			if (findForm == null) {
				// One find window is created on first use and reused; each call picks find or
				// replace mode.
				findForm = new FindForm(this);
			}
			findForm.Show(FindFormMode.Find);
		}

		/// <summary>
		/// 置換
		/// </summary>
		void 置換(object sender, EventArgs e) {
			//CTRL+Hが押されたを処理テキストボックスで置換する
			if (findForm == null) {
				findForm = new FindForm(this);
			}
			findForm.Show(FindFormMode.Replace);
		}

		/// <summary>
		/// 全て選択
		/// </summary>
		void 全て選択(object sender, EventArgs e) {
			selected.SelectAll();
		}

		/// <summary>
		/// HTMLを整形
		/// </summary>
		void 整形(object sender, EventArgs e) {
			// BeginUpdate and EndUpdate enclose all changes, and the new text is pasted over the
			// full selection.
			txtHtml.BeginUpdate();
			// The text is replaced by select-all and paste instead of setting Text, so the change
			// stays in the box's undo history. Selecting first also ends an open line edit, whose
			// handler would otherwise parse the text again over the converted document.
			txtHtml.SelectAll();
			//文書の変換
			ParseHtml();
			//center要素をdiv要素に変換
			if (Options.CenterConvert) {
				// Each center element becomes a div with text-align appended to its style:
				// "color:red" becomes "color:red; text-align: center;".
				foreach (var item in hDoc.Descendants(EName.Center)) {
					item.Name = EName.Div;
					var style = item.GetAttributeText(AName.Style);
					if (style == null)
						style = "text-align: center;";
					else if (style.Trim().EndsWith(";"))
						style += " text-align: center;";
					else
						style += "; text-align: center;";
					item.SetAttributeText(AName.Style, style);
				}
			}
			//font要素をspan要素に変換
			if (Options.FontConvert) {
				// Each font element becomes a span whose style gains the size, face and color
				// values, which are then removed: size="5" color="red" gives style " font-size:
				// large; color: red;".
				foreach (var item in hDoc.Descendants(EName.Font)) {
					item.Name = EName.Span;
					var style = item.GetAttributeText(AName.Style);
					if (style == null)
						style = "";
					else if (!style.Trim().EndsWith(";"))
						style += ";";
					var newStyle = item.GetAttributeText(AName.Size);
					if (!string.IsNullOrWhiteSpace(newStyle)) {
						// Relative sizes map to larger or smaller, sizes 1 to 7 to the CSS
						// keywords from xx-small to xx-large, and any other value is copied as is.
						if (newStyle.StartsWith("+")) {
							style += " font-size: larger;";
						} else if (newStyle.StartsWith("-")) {
							style += " font-size: smaller;";
						} else {
							switch (newStyle.Trim()) {
							case "1":
								style += " font-size: xx-small;";
								break;
							case "2":
								style += " font-size: x-small;";
								break;
							case "3":
								style += " font-size: small;";
								break;
							case "4":
								style += " font-size: medium;";
								break;
							case "5":
								style += " font-size: large;";
								break;
							case "6":
								style += " font-size: x-large;";
								break;
							case "7":
								style += " font-size: xx-large;";
								break;
							default:
								style += " font-size: " + newStyle + ";";
								break;
							}
						}
					}
					newStyle = item.GetAttributeText(AName.Face);
					if (!string.IsNullOrWhiteSpace(newStyle)) {
						style += " font-family: '" + newStyle + "';";
					}
					newStyle = item.GetAttributeText(AName.Color);
					if (!string.IsNullOrWhiteSpace(newStyle)) {
						style += " color: " + newStyle + ";";
					}
					item.SetAttributeText(AName.Size, null);
					item.SetAttributeText(AName.Face, null);
					item.SetAttributeText(AName.Color, null);
					item.SetAttributeText(AName.Style, style);
				}
			}

			// A document holding an XML declaration is written with FormatType None for this call
			// only, and the shared setting is restored right after.
			if (hDoc.Element("?xml") != null) {
				var format = Options.HtmlFormat.FormatType;
				Options.HtmlFormat.FormatType = SaveFormat.None;
				txtHtml.Paste(hDoc.ToString(0, Options.HtmlFormat));
				Options.HtmlFormat.FormatType = format;
			} else {
				txtHtml.Paste(hDoc.ToString(0, Options.HtmlFormat));
			}
			// The caret goes to the top, and the text is parsed again so hDoc's positions match
			// the reformatted text.
			txtHtml.Select(0, 0);
			txtHtml.EndUpdate();
			UndoRedoEnableChange();
			ParseHtml();
			hEdited = true;
		}

		/// <summary>
		/// 構文チェックモード
		/// </summary>
		void 構文チェックモード(object sender, EventArgs e) {
			//チェックボックスがONならば、ウィンドウを切り替える
			if (tsi構文チェックモード.Checked) {
				// The structure list shares the CSS pane, so that pane is shown first, then its
				// header and box are swapped for the list.
				if (!tsiCSSペイン.Checked) {
					tsiCSSペイン.Checked = true;
				}
				panel2.Visible = false;
				txtCss.Visible = false;
				lstStructCheck.Visible = true;
				//構文を解析する
				ParseHtml();
			} else {
				panel2.Visible = true;
				txtCss.Visible = true;
				lstStructCheck.Visible = false;
			}
		}

		/// <summary>
		/// Htmlを解析する
		/// </summary>
		void ParseHtml() {
			// hDoc is refreshed on every call; the list is refilled only in check mode when the
			// document has a root.
			hDoc = HDocument.Parse(txtHtml.Text);
			if (tsi構文チェックモード.Checked && (hDoc.Root != null)) {
				// The flag brackets the data-source swap and the cleared selection so the list's
				// handler does not move the caret.
				checkEventFlag = false;
				lstStructCheck.DataSource = hDoc.Root.CheckStruct();
				lstStructCheck.SelectedIndex = -1;
				checkEventFlag = true;
			}
		}

		/// <summary>
		/// タグの挿入
		/// </summary>
		EventHandler タグの挿入(string before, string after) {
			// Returns a click handler that wraps the HTML selection: selecting "abc" at index 10
			// with "<b>" and "</b>" pastes "<b>abc</b>" and reselects "abc" at 13.
			return (sender, e) => {
				var index = txtHtml.SelectionStart;
				var length = txtHtml.SelectionLength;
				var text = before + txtHtml.SelectedText + after;
				txtHtml.Paste(text);
				txtHtml.Select(index + before.Length, length);
				// Tag insertion targets the HTML box even when the CSS box had focus, so it
				// becomes the selected box.
				selected = txtHtml;
				UndoRedoEnableChange();
			};
		}

		/// <summary>
		/// フォント
		/// </summary>
		void フォント(object sender, EventArgs e) {
			var fd = new FontDialog();
			fd.ShowEffects = false;
			fd.AllowVerticalFonts = false;
			fd.AllowScriptChange = false;
			fd.FontMustExist = true;
			fd.Font = Options.EditFont;
			if (fd.ShowDialog(this) == DialogResult.OK) {
				// The font is stored in the settings and applied to both boxes.
				Options.EditFont = fd.Font;
				txtHtml.Font = fd.Font;
				txtCss.Font = fd.Font;
			}
		}

		/// <summary>
		/// エンコードメニューをクリックしたときの処理
		/// </summary>
		void tsiEncodings_Click(object sender, EventArgs e) {
			// Checks only the clicked item and stores its code page for the focused box; the text
			// is not reloaded, and a declaration in the text still overrides this page when
			// saving.
			foreach (ToolStripMenuItem item in tsiエンコード.DropDownItems.OfType<ToolStripMenuItem>()) {
				if (item == sender) {
					item.Checked = true;
					if (selected == txtHtml) {
						hEncodePage = (int)item.Tag;
					} else {
						sEncodePage = (int)item.Tag;
					}
				} else {
					item.Checked = false;
				}
			}
		}

		/// <summary>
		/// ファイルペインの表示項目を変更
		/// </summary>
		void ファイルペイン(object sender, EventArgs e) {
			// Each pane toggle collapses its panel and stores visibility in the settings.
			split1.Panel2Collapsed = !tsiファイルペイン.Checked;
			Options.FilePaneVisible = tsiファイルペイン.Checked;
		}

		/// <summary>
		/// HTMLペインの表示項目を変更
		/// </summary>
		void HTMLペイン(object sender, EventArgs e) {
			// Hiding the HTML pane while the CSS pane is hidden checks the CSS item first, whose
			// handler shows it, so one editor pane stays visible.
			if (!tsiHTMLペイン.Checked && !tsiCSSペイン.Checked) {
				tsiCSSペイン.Checked = true;
			}
			split3.Panel1Collapsed = !tsiHTMLペイン.Checked;
			Options.HtmlPaneVisible = tsiHTMLペイン.Checked;
		}

		/// <summary>
		/// CSSペインの表示項目を変更
		/// </summary>
		void CSSペイン(object sender, EventArgs e) {
			// Mirror of the HTML pane rule: unchecking both brings the HTML pane back.
			if (!tsiHTMLペイン.Checked && !tsiCSSペイン.Checked) {
				tsiHTMLペイン.Checked = true;
			}
			split3.Panel2Collapsed = !tsiCSSペイン.Checked;
			Options.CssPaneVisible = tsiCSSペイン.Checked;
		}

		/// <summary>
		/// ショートカットキーの編集
		/// </summary>
		void ショートカットキーの編集(object sender, EventArgs e) {
			var form = new ShortCutForm();
			// Only a confirmed dialog clears and reapplies the keys.
			if (form.ShowDialog(this) == DialogResult.OK) {
				//ショートカットキーをリセットして、設定しなおす
				ResetShortCutKey();
				SetShortCutKey();
			}
		}

		/// <summary>
		/// HTML整形のオプション
		/// </summary>
		void HTML整形のオプション(object sender, EventArgs e) {
			var of = new OptionForm();
			of.ShowDialog(this);
		}

		/// <summary>
		/// ヘルプの表示
		/// </summary>
		void ヘルプの表示(object sender, EventArgs e) {
			// The manual is looked up next to the executable. Outside Windows the desktop's browser
			// is asked through xdg-open, since opening a document by its name needs Windows' shell.
			var manual = Path.GetFullPath(Application.StartupPath + "/マニュアル.html");
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Process.Start("xdg-open", "\"" + manual + "\"");
			else
				Process.Start(manual);
		}

		/// <summary>
		/// バージョン情報の表示
		/// </summary>
		void バージョン情報(object sender, EventArgs e) {
			var ver = new VersionForm();
			ver.ShowDialog(this);
		}

		/// <summary>
		/// キー入力時の処理
		/// </summary>
		void EditForm_KeyDown(object sender, KeyEventArgs e) {
			// KeyPreview routes keys here first; holding F5 makes the window fully transparent
			// until the key is released or the window loses focus.
			if (e.KeyData == Keys.F5) {
				Opacity = 0;
			}
			if (e.KeyData == (Keys.F12 | Keys.Control)) {
				// Ctrl+F12 opens a fresh undo-history window owned by this form.
				uManager = new UndoManager(this);
				uManager.Show(this);
			}
		}

		void EditForm_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.F5) {
				Opacity = 1.0;
			}
		}

		/// <summary>
		/// フォームが背面に回ったときの処理
		/// </summary>
		void EditForm_Deactivate(object sender, EventArgs e) {
			Opacity = 1.0;
		}

		/// <summary>
		/// フロム上の行番号と列番号を表示
		/// </summary>
		void ShowCaretPlace() {
			// GetLineFromCharIndex is zero-based and the column is the offset from the line's
			// first character, so a caret at the very start shows row 0 and column 0.
			stlRow.Text = selected.GetLineFromCharIndex(selected.SelectionStart) + "行";
			stlCol.Text = (selected.SelectionStart - selected.GetFirstCharIndexOfCurrentLine()) + "列";
			stlLength.Text = selected.TextLength + "文字";
		}

		/// <summary>
		/// 属性の前に要素に名前を検出する
		/// </summary>
		void FindElementName(Action<ACSNode> action) {
			//自動補完が無効であったら終了
			if (hCompleter == null)
				return;

			//まだオートコンプリートされていない場合」
			if (!hCompleter.Completing) {
				//カーソルの左までの文字列を取得
				var start = txtHtml.SelectionStart;
				// Nothing is looked up while completion is already running or when the caret is at
				// the start.
				if (start == 0)
					return;
				var text = txtHtml.Text;
				// The caret is inside an opening tag when the last '<' before it comes after the
				// last '>': in `<a href="x" ` the '<' at 0 follows no '>', so the tag is open.
				var liStart = text.LastIndexOf('<', start - 1);
				var liEnd = text.LastIndexOf('>', start - 1);
				//liStartからカーソルの間に'>'がなければ要素の開始タグの中である
				if (liEnd < liStart) {
					//liStartからカーソルの間の連続した'"'が奇数ならば、属性値の中である
					if (text.Substring(liStart, start - liStart).Count(c => c == '"') % 2 == 1)
						return;
					//要素名であるか
					var elementName = ElementName.Match(text, liStart);
					// The element name must start right at the '<'; the lowercased name is looked
					// up in the completer's source and the action runs only for a known element.
					if (elementName.Success && elementName.Index == liStart) {
						//検索ワードを取得
						var eName = elementName.ToString().Substring(1).ToLower();

						//エレメント名
						var autoCompleteItem = hCompleter.Source[eName];
						if (autoCompleteItem != null) {
							action(autoCompleteItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// 開き掛けている要素である場合のみ
		/// </summary>
		void OnlyInOpenedTag(Action<ACSNode> action) {
			//自動補完が無効であったら終了
			if (hCompleter == null)
				return;

			//まだオートコンプリートされていない場合」
			if (!hCompleter.Completing) {
				//カーソルの左までの文字列を取得
				var start = txtHtml.SelectionStart;
				if (start == 0)
					return;
				var text = txtHtml.Text;
				var liStart = text.LastIndexOf('<', start - 1);
				var liEnd = text.LastIndexOf('>', start - 1);
				//liStartからカーソルの間に'>'がなければ要素の開始タグの中である
				if (liEnd < liStart) {
					// Unlike FindElementName, this also requires that no '>' closes the tag before
					// the next '<'. So typing '>' inside an already closed tag adds nothing.
					var atEnd = text.IndexOf('<', start);
					var liend = text.IndexOf('>', start);
					// Continues when no '>' follows the caret, or when another '<' comes before
					// the next '>'.
					if (liend == -1 || atEnd != -1 && atEnd < liend) {
						//liStartからカーソルの間の連続した'"'が奇数ならば、属性値の中である
						if (text.Substring(liStart, start - liStart).Count(c => c == '"') % 2 == 1)
							return;
						//要素名であるか
						var elementName = ElementName.Match(text, liStart);
						if (elementName.Success && elementName.Index == liStart) {
							//検索ワードを取得
							var eName = elementName.ToString().Substring(1).ToLower();
							//エレメント名
							var autoCompleteItem = hCompleter.Source[eName];
							if (autoCompleteItem != null) {
								action(autoCompleteItem);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 入力ボックスに入った時の処理
		/// </summary>
		void txtBoth_Enter(object sender, EventArgs e) {
			// Focus decides which box every later command, save and encoding choice applies to.
			selected = (ZenvatroRichTextBox)sender;
			ShowEncoding();
			UndoRedoEnableChange();
			ShowCaretPlace();
		}

		/// <summary>
		/// エンコードメニューにチェックをつける
		/// </summary>
		void ShowEncoding() {
			// Checks the item whose tag equals the focused box's page; for a page no item carries,
			// such as the default encoding's page when no item matches it, nothing is checked and
			// the page is kept.
			var enc = (selected == txtHtml ? hEncodePage : sEncodePage);
			foreach (ToolStripMenuItem item in tsiエンコード.DropDownItems.OfType<ToolStripMenuItem>()) {
				if (item.Tag.Equals(enc)) {
					item.Checked = true;
					if (selected == txtHtml)
						hEncodePage = (int)item.Tag;
					else
						sEncodePage = (int)item.Tag;
				} else {
					item.Checked = false;
				}
			}
		}

		/// <summary>
		/// 編集領域でのタブキー押下時の処理
		/// </summary>
		void txtBoth_HandleTabKey(ZenvatroRichTextBox target, string indent, bool shift) {
			// A selection spanning lines is indented or outdented as a block and reselected;
			// otherwise the indent is pasted at the caret whether or not Shift is held.
			if (target.SelectedText.Contains('\n')) {
				if (!shift) {
					var index = target.SelectionStart;
					//選択された文字列の中の改行文字の後ろにインデントを追加する
					var text = InnerReturn.Replace(target.SelectedText, "\n" + indent);
					//選択文字列の左がインデントでなければ」、選択文字列の左にインデントを追加する
					if (index == target.GetFirstCharIndexOfCurrentLine()) {
						// With the indent "\t" and a selection "a\nb" starting at a line start,
						// the result is "\ta\n\tb".
						text = indent + text;
					}
					target.Paste(text);
					target.Select(index, text.Length);
				} else {
					var index = target.SelectionStart;
					//選択された文字列の中の改行+"\t"を改行文字にする
					var text = target.SelectedText.Replace("\n" + indent, "\n");
					//選択文字列の左がインデントならば、インデントを一つ削除
					if (index == target.GetFirstCharIndexOfCurrentLine() && text.StartsWith(indent)) {
						// Outdenting removes one indent after each newline, and from the front
						// only when the selection starts at a line start and begins with the
						// indent.
						text = text.Substring(indent.Length);
					}
					target.Paste(text);
					target.Select(index, text.Length);
				}
			} else {
				target.Paste(indent);
			}
			// Tells the KeyPress handlers to swallow the Tab character that follows this key-down.
			tabHandled = true;
		}

		/// <summary>
		/// 入力領域のテキストが変更されたときの処理
		/// </summary>
		void txtBoth_TextChanged(object sender, EventArgs e) {
			UndoRedoEnableChange();
			if (sender == txtHtml)
				hEdited = true;
			else if (!sEdited)
				sEdited = true;
		}

		/// <summary>
		/// 行編集開始時の処理
		/// </summary>
		void txtHtml_BeginEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e) {
			// Typing in either box stops the shared highlight timer; the flag keeps caret moves
			// from restarting it until the line edit ends.
			tmrHTMLHighlight.Stop();
			hEditing = true;
		}

		/// <summary>
		/// 行編集終了時の処理
		/// </summary>
		void txtHtml_EndEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e) {
			// Ending a line edit reparses, so structure checks and highlighting see the new text.
			ParseHtml();
			hEditing = false;
		}

		/// <summary>
		/// キー入力時の処理
		/// </summary>
		void txtHtml_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == ' ') {
				//半角スペースが入力された時の処理
				FindElementName(node => {
					// A space inside an opening tag of a known element starts attribute completion
					// for it.
					hCompleter.Begin(1, node);
				});
			} else if (e.KeyChar == '>') {
				//キー入力を差し替え
				var index = txtHtml.SelectionStart;
				// Typing '>' in an unclosed known tag pastes '>' plus the element's After text and
				// leaves the caret right after '>'; with After "</p>", "<p" becomes "<p>|</p>".
				OnlyInOpenedTag(node => {
					txtHtml.Paste(">" + node.After);
					txtHtml.Select(index + 1, 0);
					e.Handled = true;
				});
			} else if (e.KeyChar == '\r') {
				//エンターキーが入力された時の処理
				var firstSpaceIndex = txtHtml.GetFirstCharIndexFromLine(txtHtml.GetLineFromCharIndex(txtHtml.SelectionStart - 1));
				var m = FirstSpace.Match(txtHtml.Text, firstSpaceIndex);
				if (m.Success && m.Index == firstSpaceIndex) {
					var indent = m.ToString();
					if (!string.IsNullOrEmpty(indent)) {
						txtHtml.Paste(indent);
					}
				}
			} else if (e.KeyChar == '\t' && tabHandled) {
				tabHandled = false;
				e.Handled = true;
			}

			// Keys handled here bypass the box's own typing, so the undo buttons and edited flag
			// are updated by hand.
			if (e.Handled) {
				UndoRedoEnableChange();
				if (selected == txtHtml)
					hEdited = true;
				else if (!sEdited)
					sEdited = true;
			}
		}

		/// <summary>
		/// キー入力時の処理
		/// </summary>
		void txtHtml_SafeKeyDown(object sender, KeyEventArgs e) {
			// Shift+Enter inserts a <br> tag.
			if (e.KeyCode == Keys.Return && e.Shift) {
				txtHtml.Paste("<br>");
				return;
			}
			if (e.KeyCode == Keys.Tab) {
				// The HTML box indents with one level of the HTML format's indent string.
				txtBoth_HandleTabKey(txtHtml, Options.HtmlFormat.Indent(1), e.Shift);
			}
		}

		/// <summary>
		/// 領域選択の変更時の処理
		/// </summary>
		void txtHtml_SafeSelectionChanged(object sender, EventArgs e) {
			// Every caret move stops the timer, and a plain caret with no selection restarts it,
			// so the highlight fires about 300 ms after the caret rests and only when tag
			// highlighting is on.
			if (!hEditing && Options.TagStrong) {
				tmrHTMLHighlight.Stop();
				if (txtHtml.SelectionLength == 0) {
					tmrHTMLHighlight.Start();
				}
			}
			ShowCaretPlace();
		}

		/// <summary>
		/// 領域からフォーカスがなくなる時の処理
		/// </summary>
		void txtHtml_Leave(object sender, EventArgs e) {
			// Reparsing on leaving the HTML box keeps hDoc current for selector highlighting
			// driven from the CSS box.
			ParseHtml();
		}

		/// <summary>
		/// 行編集開始時の処理
		/// </summary>
		void txtCss_BeginEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e) {
			tmrHTMLHighlight.Stop();
			sEditing = true;
		}

		/// <summary>
		/// 行編集終了時の処理
		/// </summary>
		void txtCss_EndEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e) {
			sEditing = false;
		}

		/// <summary>
		/// スペースキー入力時の処理
		/// </summary>
		void txtCss_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == '\t' && tabHandled) {
				tabHandled = false;
				e.Handled = true;
			}

			if (e.KeyChar == ' ' || e.KeyChar == '\t') {
				if (sCompleteStartFlag) {
					// An armed flag turns Space or Tab into the start of CSS completion instead of
					// a typed character.
					sCompleter.Begin(-1);
					e.Handled = true;
				}
			} if (e.KeyChar == '\r') {
				//エンターキーが入力された時の処理
				var firstSpaceIndex = txtCss.GetFirstCharIndexFromLine(txtCss.GetLineFromCharIndex(txtCss.SelectionStart - 1));
				var m = FirstSpace.Match(txtCss.Text, firstSpaceIndex);
				if (m.Success && m.Index == firstSpaceIndex) {
					var indent = m.ToString();
					if (!string.IsNullOrEmpty(indent)) {
						txtCss.Paste(indent);
					}
				}
				if (sCompleteStartFlag) {
					sCompleter.Begin(-1);
				}
				// Enter is marked handled here in every case, after copying the indent of the line
				// the caret is on and starting completion when armed.
				e.Handled = true;
			} else if (e.KeyChar == ':' && sCompleter != null) {
				// Typing ':' right after a property name starts completion with that property's
				// values: "color" before the caret finds the entry for color.
				var m = PropertyNameName.Match(txtCss.Text, txtCss.SelectionStart);
				if (m.Success && m.Index + m.Length == txtCss.SelectionStart) {
					var name = m.ToString().Trim();
					var acs = Options.CssAcs[name];
					if (acs != null) {
						sCompleter.Begin(1, acs);
					}
				}
			}

			// The flag lasts for one key press only.
			sCompleteStartFlag = false;

			if (e.Handled) {
				UndoRedoEnableChange();
				if (selected == txtHtml)
					hEdited = true;
				else if (!sEdited)
					sEdited = true;
			}
		}

		/// <summary>
		/// 領域からフォーカスがなくなる時の処理
		/// </summary>
		void txtCss_Leave(object sender, EventArgs e) {
		}

		/// <summary>
		/// キー入力履歴
		/// </summary>
		void txtCss_SafeKeyDown(object sender, KeyEventArgs e) {
			// The three Shift combinations arm completion for the next key press; Tab also goes
			// through the shared indent handling, using a tab character.
			if (e.KeyCode == Keys.Space && e.Shift && sCompleter != null && !sCompleter.Completing) {
				sCompleteStartFlag = true;
			} else if (e.KeyCode == Keys.Tab) {
				txtBoth_HandleTabKey(txtCss, "\t", e.Shift);
				if (e.Shift && txtCss.SelectionLength == 0 && sCompleter != null && !sCompleter.Completing) {
					sCompleteStartFlag = true;
				}
			} else if (e.KeyCode == Keys.Return && e.Shift && sCompleter != null) {
				sCompleteStartFlag = true;
			}
		}

		/// <summary>
		/// 領域選択の変更時の処理
		/// </summary>
		void txtCss_SafeSelectionChanged(object sender, EventArgs e) {
			// Same debounce as the HTML box, gated by the selector-highlight option.
			if (!sEditing && Options.SelectorStrong) {
				tmrHTMLHighlight.Stop();
				if (txtCss.SelectionLength == 0) {
					tmrHTMLHighlight.Start();
				}
			}
			ShowCaretPlace();
		}

		/// <summary>
		/// 一定時間操作がなければ、選択したタグを強調させるイベント
		/// </summary>
		void tmrHtmlHighlight_Tick(object sender, EventArgs e) {
			// The timer is one-shot: it stops itself and waits for the next caret rest.
			tmrHTMLHighlight.Stop();
			if (hDoc == null) {
				return;
			}
			if (selected == txtHtml) {
				var index = txtHtml.SelectionStart;
				// Marks the parse spans of the first element or text node whose span strictly
				// contains the caret index; FirstOrDefault is used only to stop after that node.
				hDoc.DescendantNodes().FirstOrDefault(m => {
					if (m.NodeType != HNodeType.Element && m.NodeType != HNodeType.Text)
						return false;
					var info = m.Annotations<HParseInfo>();
					if (info.Any(p => p.Index < index && index < p.Index + p.Length)) {
						txtHtml.Mark(Color.LightGray, info);
						return true;
					}
					return false;
				});


			} else if (selected == txtCss) {
				var text = txtCss.Text;
				var start = txtCss.SelectionStart;
				// The caret must not be on the first or last character, and the next '{' must come
				// before the next '}'; otherwise the caret is not in a selector.
				if (start == 0 || start + 1 >= txtCss.TextLength) {
					return;
				}
				var aco = text.IndexOf('{', start);
				var acc = text.IndexOf('}', start);
				var cr = text.IndexOf('\n', start);
				var before = text.LastIndexOf('\n', start);
				if (before == -1) {
					before = 0;
				}
				if (aco >= acc)
					return;

				//カーソルの行のインデックスの一番小さな値を開始インデックスにする
				aco = Math.Min(aco, cr);
				if (aco - before <= 0)
					return;
				//スペースと改行を取り除く
				var s = text.Substring(before, aco - before).TrimEnd(' ', '\t', '\n');
				//改行とスペースを取り除く、取り除かれた数を渡す
				aco = s.Length;
				s = s.TrimStart(' ', '\t', '\n');
				before += aco - s.Length;
				aco = s.Length;
				//空白しか無かった場合は終了
				if (string.IsNullOrWhiteSpace(s)) {
					return;
				}
				//@エレメントはだめ
				if (s.StartsWith("@") || s.StartsWith("/*")) {
					return;
				}
				Zenvatro.Css.SSelectorGroup ssg = null;
				try {
					ssg = new Zenvatro.Css.SSelectorGroup(s);

				} catch {
					return;
				}
				txtCss.Mark(Color.LightGray, before, aco);
				txtHtml.ResetMark();
				// Old HTML marks are cleared, then every element the selector group matches has
				// its parse spans marked.
				txtHtml.Mark(Color.LightGray, hDoc.Descendants().Where((Func<HElement, bool>)ssg).SelectMany(elm => elm.Annotations<HParseInfo>()));
			}
		}

		/// <summary>
		///　戻す・進むボタンを処理内容に応じて使用不能にする
		/// </summary>
		public void UndoRedoEnableChange() {
			// The menu and toolbar buttons mirror whether the focused box can undo or redo.
			tsi元に戻す.Enabled = tbb元に戻す.Enabled = selected.CanUndo;
			tsiやり直し.Enabled = tbbやり直し.Enabled = selected.CanRedo;
			if (uManager != null && !uManager.IsDisposed)
				uManager.ListUpdate();
		}

		/// <summary>
		/// 構文チェックリストボックス内の項目が選択された時の処理
		/// </summary>
		void lstStructCheck_SelectedIndexChanged(object sender, EventArgs e) {
			// Ignored while ParseHtml is replacing the list.
			if (!checkEventFlag)
				return;
			if (lstStructCheck.SelectedItem != null) {
				var checkResult = (CheckResult)lstStructCheck.SelectedItem;
				txtHtml.ResetMark();
				// The caret moves to the earliest parse position of the reported node, scrolls
				// into view, and the node's spans are marked after old marks are cleared.
				txtHtml.Select(checkResult.Node.Annotations<HParseInfo>().Min(f => f.Index), 0);
				txtHtml.ScrollToCaret();
				txtHtml.Mark(Color.LightSalmon, checkResult.Node.Annotations<HParseInfo>());
			}
		}

		/// <summary>
		/// フォームが閉じるときの処理
		/// </summary>
		void EditForm_FormClosing(object sender, FormClosingEventArgs e) {
			//終了時に編集中のソースがあれば、保存するかどうかのダイアログ表示
			if (CheckHtmlEdit() || CheckCssEdit()) {
				e.Cancel = true;
			} else {
				if (findForm != null && !findForm.IsDisposed) {
					findForm.Dispose();
				}
				// A maximized window is stored as an empty size, which the constructor turns back
				// into Maximized.
				if (WindowState == FormWindowState.Maximized) {
					Options.WindowSize = System.Drawing.Size.Empty;
				} else {
					Options.WindowSize = Size;
				}
			}
		}

		/// <summary>
		/// Html文書の未保存チェック
		/// </summary>
		bool CheckHtmlEdit() {
			// Returning true means the caller must abort: either Cancel, or Yes with the Save As
			// dialog dismissed or the save failed.
			if (hEdited) {
				switch (MessageBox.Show("\"" + lblHtmlFileName.Text + "\"は変更されています。保存しますか?", "μHTML Edtior", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk)) {
				case DialogResult.Yes:
					// Saving an unnamed file asks for a name first; dismissing that dialog aborts.
					if (lblHtmlFileName.Text == "") {
						SaveFileDialog sfd = new SaveFileDialog();
						sfd.Filter = "HTML文書|*.html;*.htm|XHTML文書|*.xhtml;*.xht;*.xml|すべてのファイル|*.*";
						sfd.AddExtension = true;
						sfd.RestoreDirectory = false;
						if (rootDirectory != "") {
							sfd.InitialDirectory = rootDirectory;
						}
						if (sfd.ShowDialog(this) == DialogResult.OK) {
							lblHtmlFileName.Text = sfd.FileName;
						} else {
							return true;
						}
					}
					SaveHtml(lblHtmlFileName.Text);
					// SaveHtml clears hEdited only on a successful write, so the remaining flag
					// reports whether the save failed.
					return hEdited;
				case DialogResult.No:
					// No discards the changes and lets the caller go on.
					return false;
				case DialogResult.Cancel:
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Css文書の未保存チェック
		/// </summary>
		bool CheckCssEdit() {
			if (sEdited) {
				switch (MessageBox.Show("\"" + lblCssFileName.Text + "\"は変更されています。保存しますか?", "μHTML Edtior", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk)) {
				case DialogResult.Yes:
					// Same flow as CheckHtmlEdit: an unnamed file asks for a name, and sEdited
					// after SaveCss is the abort signal.
					if (lblCssFileName.Text == "") {
						SaveFileDialog sfd = new SaveFileDialog();
						sfd.Filter = "カスケードスタイルシート|*.css|すべてのファイル|*.*";
						sfd.AddExtension = true;
						sfd.RestoreDirectory = false;
						if (rootDirectory != "") {
							sfd.InitialDirectory = rootDirectory;
						}
						if (sfd.ShowDialog(this) == DialogResult.OK) {
							lblCssFileName.Text = sfd.FileName;
						} else {
							return true;
						}
					}
					SaveCss(lblCssFileName.Text);
					return sEdited;
				case DialogResult.No:
					return false;
				case DialogResult.Cancel:
					return true;
				}
			}
			return false;
		}

		bool hEdited {
			get {
				return _hEdited;
			}
			// The label turns Bisque when the box has unsaved changes and MintCream when saved; it
			// is repainted only when the value changes.
			set {
				if (_hEdited != value) {
					if (value) {
						lblHtmlFileName.BackColor = Color.Bisque;
					} else {
						lblHtmlFileName.BackColor = Color.MintCream;
					}
					_hEdited = value;
				}
			}
		}
		bool _hEdited;

		bool sEdited {
			get {
				return _sEdited;
			}
			// Same rule for the CSS box and its label.
			set {
				if (_sEdited != value) {
					if (value) {
						lblCssFileName.BackColor = Color.Bisque;
					} else {
						lblCssFileName.BackColor = Color.MintCream;
					}
					_sEdited = value;
				}
			}
		}
		bool _sEdited;
	}
}
