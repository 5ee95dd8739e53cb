/*
 * Holds the application's settings as static properties, reads them at startup and writes them
 * back as an HTML document stored per user. Load creates the shortcut and format objects and reads
 * the required html.acs. It then parses config/<user>.html through LoadHtml or falls back to
 * Reset, loads the optional CSS completion and highlighting files according to the flags just
 * read, and finally points HtmlFormat's predicates at the element-name lists. Save builds an HTML
 * 4 Strict document whose element ids are the keys LoadHtml looks up, and writes it to the same
 * path. Order matters: ShortCutCommands must exist before Reset or LoadHtml write into it, and
 * HtmlAcs must be loaded before LoadHtml resolves shortcut names.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik
{
	// このアプリケーションの設定を表すクラスです。
	static class Options
	{
		/// <summary>HTMLのオブジェクトと値リストの辞書です。</summary>
		public static AutoCompleteSource HtmlAcs { get; set; }

		/// <summary>CSSのオブジェクトと値リストの辞書です。</summary>
		public static AutoCompleteSource CssAcs { get; set; }

		// HTMLのシンタックスハイライト辞書です
		public static SyntaxHighlightSource HtmlShs { get; set; }

		// CSSのシンタックスハイライト辞書です
		public static SyntaxHighlightSource CssShs { get; set; }

		/// <summary>ショートカットキーを取得または設定します。</summary>
		public static ShortCutCommands ShortCutCommands { get; set; }

		/// <summary>ウィンドウのサイズを取得または設定します。</summary>
		public static Size WindowSize { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool FilePaneVisible { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool HtmlPaneVisible { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool CssPaneVisible { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool AutoComplete { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool SyntaxHighlight { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool TagStrong { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool SelectorStrong { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static Font EditFont { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static Orientation SplitOrientation1 { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static Orientation SplitOrientation3 { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static int UndoCount { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static HSaveOptions HtmlFormat { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static EName[] Omittable { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static EName[] Inline { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static EName[] Block { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool FontConvert { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool CenterConvert { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool OmitEnd { get; set; }

		/// <summary>値を取得または設定します。</summary>
		public static bool CssAutoLoad { get; set; }

		/// <summary>設定の値を既定値に再設定します。</summary>
		public static void Reset()
		{
			// 値の既定値を設定します
			Options.WindowSize = new Size(800, 600);
			Options.FilePaneVisible = true;
			Options.HtmlPaneVisible = true;
			Options.CssPaneVisible = true;
			Options.CssAutoLoad = true;
			Options.SplitOrientation1 = Orientation.Vertical;
			Options.SplitOrientation3 = Orientation.Vertical;
			Options.UndoCount = 500;
			Options.ResetShortCuts();
			Options.FontConvert = false;
			Options.CenterConvert = false;
			Options.OmitEnd = false;
			Options.AutoComplete = true;
			Options.SyntaxHighlight = true;
			Options.TagStrong = true;
			Options.SelectorStrong = true;
			// No element has its end tag omitted by default.
			Options.Omittable = new EName[0];
			// The list mixes EName members with plain strings, which the array initializer
			// converts implicitly to EName.
			Options.Inline = new EName[] { EName.A, EName.Label, EName.Abbr, EName.Acronym, EName.B, EName.Bdo, EName.Big, EName.Cite, EName.Code,
				EName.Dfn, EName.Em, EName.Font, EName.I, EName.Kbd, EName.Q, EName.S, EName.Samp, "small", "span", "strike", "strong",
				"sub", "sup", "tt", "u", "var" };
			Options.Block = new EName[] { "html", "head", "body", "div", "p", "pre", "center", "blockquote", "form", 
				"address", "frameset", "fieldset", "dl", "menu", "dir", "ul", "ol", "table" };
			// Reset uses 10.5 points here, while LoadHtml falls back to 11.25 points when building
			// the font throws.
			Options.EditFont = new Font("ＭＳ ゴシック", 10.5f);
		}

		/// <summary>
		/// Overwrites only these eleven key entries and leaves any other entries in
		/// ShortCutCommands as they are. ShortCutCommands must already be non-null, which Load
		/// guarantees before it calls Reset.
		/// </summary>
		public static void ResetShortCuts()
		{
			ShortCutCommands[Keys.O] = CommandID.基準フォルダの選択;
			ShortCutCommands[Keys.S] = CommandID.上書き保存;
			ShortCutCommands[Keys.Z] = CommandID.元に戻す;
			ShortCutCommands[Keys.Y] = CommandID.やり直し;
			ShortCutCommands[Keys.X] = CommandID.切り取り;
			ShortCutCommands[Keys.C] = CommandID.コピー;
			ShortCutCommands[Keys.V] = CommandID.貼り付け;
			ShortCutCommands[Keys.A] = CommandID.全て選択;
			ShortCutCommands[Keys.F] = CommandID.検索;
			ShortCutCommands[Keys.H] = CommandID.置換;
			ShortCutCommands[Keys.M] = CommandID.整形;
		}

		/// <summary>フォームが開いたときに前回終了時のウィンドウの状態を反映させます。</summary>
		public static bool Load()
		{
			// Fresh instances are created on every Load, before Reset, LoadHtml or the predicate
			// wiring below write into them.
			Options.ShortCutCommands = new ShortCutCommands();
			Options.HtmlFormat = new HSaveOptions();
			try
			{
				// This is the only settings file whose failure aborts startup (Load returns
				// false). LoadHtml also needs it to map shortcut text that is not a CommandID
				// name.
				Options.HtmlAcs = AutoCompleteSource.FromFile(Application.StartupPath + "/settings/html.acs");
			}
			catch (Exception ex)
			{
				MessageBox.Show("settings/html/acsの読み込み中にエラーが発生しました。\nアプリケーションを起動できません。\n==============================\n" +
					ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// 環境設定ファイルが存在する場合、それをロードします
			string path = Application.StartupPath + "/config/" + Environment.UserName + ".html";
			// The || short-circuits, so LoadHtml runs only when the file exists. Reset runs when
			// the file is missing or cannot be parsed.
			if (!System.IO.File.Exists(path) || !Options.LoadHtml(path))
			{
				// 上記以外の場合、設定の値を既定値に再設定します
				Options.Reset();
			}

			// The flag comes from the config file or from Reset, so it can be tested only after
			// that step. A failure below shows an error but Load still returns true, and CssAcs is
			// not assigned.
			if (Options.AutoComplete)
			{
				try
				{
					Options.CssAcs = AutoCompleteSource.FromFile(Application.StartupPath + "/settings/css.acs");
				}
				catch (Exception ex)
				{
					MessageBox.Show("settings/css.acsの読み込み中にエラーが発生しました。\n==============================\n" +
						ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Each highlighting file is loaded in its own try block, so a failure in css.shs does
			// not stop html.shs from loading.
			if (Options.SyntaxHighlight)
			{
				try
				{
					Options.CssShs = SyntaxHighlightSource.FromFile(Application.StartupPath + "/settings/css.shs");
				}
				catch (Exception ex)
				{
					MessageBox.Show("settings/css.shsの読み込み中にエラーが発生しました。\n==============================\n" +
						ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				try
				{
					Options.HtmlShs = SyntaxHighlightSource.FromFile(Application.StartupPath + "/settings/html.shs");
				}
				catch (Exception ex)
				{
					MessageBox.Show("settings/html.shsの読み込み中にエラーが発生しました。\n==============================\n" +
						ex.Message, "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// 整形設定を記録します
			Options.HtmlFormat.OmitEndTag = e => Options.Omittable.Contains(e.Name);
			// The lambdas read Options.Omittable, Inline and Block each time they run, so later
			// reassignment of those arrays takes effect without rewiring.
			Options.HtmlFormat.Inline = e => Options.Inline.Contains(e.Name);
			// && binds tighter than ||: an element counts as block when its name is in Block, or
			// when HasSingleChild is false and HasElements is true.
			Options.HtmlFormat.Block = e => Options.Block.Contains(e.Name) || !e.HasSingleChild && e.HasElements;

			return true;
		}

		/// <summary>HTML形式の環境設定ファイルを読み込みます。</summary>
		static bool LoadHtml(string path)
		{
			// Returns false only when parsing throws. Once the document loads, each missing entry
			// gets its own default and the method returns true.
			HDocument doc = null;
			try
			{
				// Read as UTF-8, matching the encoding Save writes.
				doc = HDocument.Load(path, Encoding.UTF8);
			}
			catch
			{
				MessageBox.Show("設定ファイルを正常に読み込めませんでした。既定値を使用してアプリケーションを起動します。",
					"μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// A missing width or height element gives 620 or 460, which differs from Reset's
			// 800×600.
			Options.WindowSize = new Size((int?)doc.IdOf("width") ?? 620, (int?)doc.IdOf("height") ?? 460);
			// ショートカットキーをロードします
			foreach (var item in (doc.IdOf("short-cut-keys")?.Elements() ?? Enumerable.Empty<HElement>()))
			{
				// Each li carries its key in the key attribute and its command as text. Items
				// whose key does not parse as a Keys name are skipped.
				Keys key;
				if (!Enum.TryParse(item.GetAttributeText("key"), out key))
					continue;

				CommandID id;
				// Text that names a CommandID member is used directly.
				if (Enum.TryParse((string)item, out id))
				{
					Options.ShortCutCommands[key] = id;
					continue;
				}

				// Otherwise the text's position in HtmlAcs is cast to CommandID. Text not found
				// there (index -1) leaves the key unassigned.
				int v = Options.HtmlAcs.IndexOf((string)item);
				if (v >= 0)
					Options.ShortCutCommands[key] = (CommandID)v;
			}

			// 値を取得します
			Options.FilePaneVisible = (bool?)doc.IdOf("file-pane") ?? true;
			// Each bool? cast yields null when IdOf finds no element, so the ?? default applies.
			// Pane flags and editor options default to true.
			Options.HtmlPaneVisible = (bool?)doc.IdOf("html-pane") ?? true;
			Options.CssPaneVisible = (bool?)doc.IdOf("css-pane") ?? true;
			// The file stores true for Vertical. Any false value maps to Horizontal.
			Options.SplitOrientation1 = (((bool?)doc.IdOf("file-editors") ?? true) ? Orientation.Vertical : Orientation.Horizontal);
			Options.SplitOrientation3 = (((bool?)doc.IdOf("html-css") ?? true) ? Orientation.Vertical : Orientation.Horizontal);
			Options.CssAutoLoad = (bool?)doc.IdOf("css-auto-load") ?? true;
			Options.SyntaxHighlight = (bool?)doc.IdOf("syntax-highlight") ?? true;
			Options.AutoComplete = (bool?)doc.IdOf("auto-complete") ?? true;
			Options.TagStrong = (bool?)doc.IdOf("tag-emphasis") ?? true;
			Options.SelectorStrong = (bool?)doc.IdOf("selector-emphasis") ?? true;
			Options.UndoCount = (int?)doc.IdOf("undo-count") ?? 500;
			try
			{
				// Size is read as points, which Save writes from SizeInPoints. Font style is the
				// integer Save wrote from the FontStyle flags. Any exception while reading or
				// building the font falls back to the font in the catch block.
				Options.EditFont = new Font((string)doc.IdOf("font-family"), (float?)doc.IdOf("font-size") ?? 10.5f,
					unchecked((FontStyle)((int?)doc.IdOf("font-style") ?? 0)));
			}
			catch
			{
				Options.EditFont = new Font("ＭＳ ゴシック", 11.25f);
			}
			// Omittable, Inline and Block replace the Reset lists completely. Writing an empty
			// list in the file, or none, gives an empty array, not the defaults.
			Options.Omittable = (doc.IdOf("omit-end")?.Elements() ?? Enumerable.Empty<HElement>()).Select(e => (EName)(string)e).ToArray();
			// OmitEnd, FontConvert and CenterConvert default to false, matching Reset.
			Options.OmitEnd = (bool?)doc.IdOf("omit-end-enable") ?? false;
			Options.FontConvert = (bool?)doc.IdOf("font") ?? false;
			Options.CenterConvert = (bool?)doc.IdOf("center") ?? false;
			// The file only records whether output is upper case. Any FormatType other than
			// ElementNameToUpper is saved as false and reloads as default(SaveFormat).
			Options.HtmlFormat.FormatType = ((bool?)doc.IdOf("upper") ?? false) ? SaveFormat.ElementNameToUpper : default(SaveFormat);
			// A missing indent entry gives 2. The value goes back through the int that Save writes
			// at the indent entry.
			Options.HtmlFormat.IndentType = unchecked((IndentType)((byte?)doc.IdOf("indent") ?? 2));

			Options.Inline = (doc.IdOf("inline")?.Elements() ?? Enumerable.Empty<HElement>()).Select(e => (EName)(string)e).ToArray();
			Options.Block = (doc.IdOf("block")?.Elements() ?? Enumerable.Empty<HElement>()).Select(e => (EName)(string)e).ToArray();

			// The container ids window, visible, split-vertical and editor are never read; IdOf
			// finds the inner ids directly.
			return true;
		}

		/// <summary>現在の設定を環境設定ファイルに保存します。</summary>
		public static void Save()
		{
			// 設定ファイルを保存します
			var doc = new HDocument(HDocumentType.Html4Strict);
			// The head holds only metadata and a stylesheet link. LoadHtml ignores it.
			var html = new HElement("html");
			var head = new HElement("head");
			head.Add(new HElement("meta", HAttribute.Create("http-equiv", "Content-Type"), HAttribute.Create("content", "text/html; charset=utf-8")));
			head.Add(new HElement("meta", HAttribute.Create("http-equiv", "Content-Style-Type"), HAttribute.Create("content", "text/css")));
			head.Add(new HElement("title", "μHTML Editor Setting"));
			head.Add(new HElement("link", HAttribute.Create("rel", "stylesheet"), HAttribute.Create("href", "./style.css"), HAttribute.Create("type", "text/css")));
			html.Add(head);
			var body = new HElement("body");
			// One li per mapping: the key name in the key attribute and the command's
			// ToSettingText as its text, which LoadHtml parses back.
			var shortCutKeys = new HElement("ul", HAttribute.Create("id", "short-cut-keys"));
			shortCutKeys.Add(Options.ShortCutCommands
				.Select(pair => new HElement("li", HAttribute.Create("key", pair.Key.ToString()), pair.Value.ToSettingText())));
			body.Add(shortCutKeys);
			var window = new HElement("div", HAttribute.Create("id", "window"));
			// Width and height go into separate id'd spans. The "×" text between them is only for
			// display and is not read back.
			window.Add(new HElement("span", HAttribute.Create("id", "width"), Options.WindowSize.Width));
			window.Add("×");
			window.Add(new HElement("span", HAttribute.Create("id", "height"), Options.WindowSize.Height));
			body.Add(window);
			var visible = new HElement("div", HAttribute.Create("id", "visible"));
			visible.Add(new HElement("p", HAttribute.Create("id", "file-pane"), Options.FilePaneVisible));
			visible.Add(new HElement("p", HAttribute.Create("id", "html-pane"), Options.HtmlPaneVisible));
			visible.Add(new HElement("p", HAttribute.Create("id", "css-pane"), Options.CssPaneVisible));
			body.Add(visible);
			var splitVertical = new HElement("div", HAttribute.Create("id", "split-vertical"));
			// Orientation is stored as a bool, true for Vertical, which LoadHtml's file-editors
			// and html-css reads expect.
			splitVertical.Add(new HElement("p", HAttribute.Create("id", "file-editors"), Options.SplitOrientation1 == Orientation.Vertical));
			splitVertical.Add(new HElement("p", HAttribute.Create("id", "html-css"), Options.SplitOrientation3 == Orientation.Vertical));
			body.Add(splitVertical);
			// Unlike the other flags this one is a div placed directly in body. LoadHtml locates
			// it by id alone.
			body.Add(new HElement("div", HAttribute.Create("id", "css-auto-load"), Options.CssAutoLoad));
			var editor = new HElement("div", HAttribute.Create("id", "editor"));
			editor.Add(new HElement("p", HAttribute.Create("id", "syntax-highlight"), Options.SyntaxHighlight));
			editor.Add(new HElement("p", HAttribute.Create("id", "auto-complete"), Options.AutoComplete));
			editor.Add(new HElement("p", HAttribute.Create("id", "tag-emphasis"), Options.TagStrong));
			editor.Add(new HElement("p", HAttribute.Create("id", "selector-emphasis"), Options.SelectorStrong));
			editor.Add(new HElement("p", HAttribute.Create("id", "undo-count"), Options.UndoCount));
			// SizeInPoints is written so LoadHtml can pass it straight to the Font constructor,
			// whose default unit is points.
			editor.Add(new HElement("p", HAttribute.Create("id", "font-size"), Options.EditFont.SizeInPoints));
			editor.Add(new HElement("p", HAttribute.Create("id", "font-family"), Options.EditFont.FontFamily.Name));
			editor.Add(new HElement("p", HAttribute.Create("id", "font-style"), (int)Options.EditFont.Style));
			// Only upper-case output is recorded. Any other FormatType is written as false.
			editor.Add(new HElement("p", HAttribute.Create("id", "upper"), Options.HtmlFormat.FormatType == SaveFormat.ElementNameToUpper));
			editor.Add(new HElement("p", HAttribute.Create("id", "font"), Options.FontConvert));
			editor.Add(new HElement("p", HAttribute.Create("id", "center"), Options.CenterConvert));
			editor.Add(new HElement("p", HAttribute.Create("id", "indent"), (int)Options.HtmlFormat.IndentType));
			editor.Add(new HElement("p", HAttribute.Create("id", "omit-end-enable"), Options.OmitEnd));

			// Each list writes one li per EName. LoadHtml rebuilds the arrays from these items and
			// replaces the defaults entirely.
			var omitEnd = new HElement("ul", HAttribute.Create("id", "omit-end"));
			omitEnd.Add(Options.Omittable.Select(n => new HElement("li", n)));
			editor.Add(omitEnd);
			var inline = new HElement("ul", HAttribute.Create("id", "inline"));
			inline.Add(Options.Inline.Select(n => new HElement("li", n)));
			editor.Add(inline);
			var block = new HElement("ul", HAttribute.Create("id", "block"));
			block.Add(Options.Block.Select(n => new HElement("li", n)));
			editor.Add(block);
			
			body.Add(editor);
			html.Add(body);
			doc.Add(html);

			// 保存ディレクトリが存在しない場合、保存ディレクトリを作ります
			if (!System.IO.Directory.Exists(Application.StartupPath + "/config"))
				System.IO.Directory.CreateDirectory(Application.StartupPath + "/config");
			// Declared outside the try so the finally block can close a writer that opened even if
			// writing fails.
			System.IO.StreamWriter sw = null;
			try
			{
				// Same path Load checks. append is false, so the previous file is overwritten.
				sw = new System.IO.StreamWriter(Application.StartupPath + "/config/" + Environment.UserName + ".html", false, Encoding.UTF8);
				// Uses its own save options rather than Options.HtmlFormat: only div is laid out
				// as block and every end tag is omitted. Newlines are then converted to the
				// platform's line ending.
				sw.Write(
					doc.ToString(0, new HSaveOptions { Block = e => e.Name == EName.Div, OmitEndTag = e => true }).Replace("\n", Environment.NewLine));
			}
			catch (Exception ex)
			{
				// A save failure only shows an error, and Save has no return value to report it.
				MessageBox.Show("設定ファイルを正常に保存できませんでした。\n" + ex.Message,
					"μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// ファイルを閉じます
				if (sw != null) sw.Close();
			}
		}
	}
}
