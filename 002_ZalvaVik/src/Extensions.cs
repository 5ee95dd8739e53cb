/*
 * Static helpers that extend string, Keys, CommandID, ComboBox and ToolStripMenuItem for the
 * editor's settings, menus and dialogs. ZenvatroSplit breaks a settings line into arguments.
 * ToSettingText and AddTagMenu both index Options.HtmlAcs, so a non-negative CommandID and an
 * insert-menu item's number name the same element. GetRelativePath builds a '/'-joined link path
 * from the folder of the file being edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// エディタで使用する拡張メソッドです。
	/// </summary>
	static class Extensions
	{
		/// <summary>
		/// 設定ファイルの1行を、空白とタブで区切った引数に分割します。
		/// '"' で囲んだ部分は空白を含めて一つの引数の一部になり、\" は '"' そのものを表します。
		/// </summary>
		public static string[] ZenvatroSplit(this string line)
		{
			var args = new List<string>();
			var current = new StringBuilder();
			// inToken separates an empty quoted argument from no argument at all: a bare "" sets
			// it, so `a "" b` gives three arguments with an empty middle one. quoted flips on
			// every plain '"', and the quote mark itself is never appended.
			bool inToken = false, quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				// The escaped quote is tested before the plain quote, so \" appends '"' without
				// flipping quoted, and i++ skips the quote. A backslash that is not followed by
				// '"' falls through to the last branch and is kept.
				if (c == '\\' && i + 1 < line.Length && line[i + 1] == '"')
				{
					current.Append('"');
					inToken = true;
					i++;
				}
				else if (c == '"')
				{
					quoted = !quoted;
					inToken = true;
				}
				else if (!quoted && (c == ' ' || c == '\t'))
				{
					// Repeated spaces or tabs add nothing, because inToken is already false after
					// the first one.
					if (inToken)
						args.Add(current.ToString());
					current.Clear();
					inToken = false;
				}
				else
				{
					current.Append(c);
					inToken = true;
				}
			}
			// Flushes the last argument, and an unclosed quote simply runs to the end of the line.
			// Example: `title "a b" x"y z"` gives ["title", "a b", "xy z"], because a quote inside
			// a token continues that token.
			if (inToken)
				args.Add(current.ToString());
			return args.ToArray();
		}

		/// <summary>
		/// メニューの "Ctrl+" の後ろに表示する文字を返します。
		/// </summary>
		public static char ToKeyChar(this Keys key)
		{
			// A～Z と 0～9 のキーの値はその文字コードと同じです
			if ((key >= Keys.A && key <= Keys.Z) || (key >= Keys.D0 && key <= Keys.D9))
				return (char)key;
			// Other keys fall back to the first letter of their enum name, for example Keys.F5
			// gives 'F'.
			return key.ToString()[0];
		}

		/// <summary>
		/// 環境設定ファイルに保存するコマンドの文字列を返します。
		/// 組み込みのコマンドはその名前、挿入メニューの項目はその要素名になります。
		/// </summary>
		public static string ToSettingText(this CommandID id)
		{
			// Negative IDs are built-in commands and are written by their enum name. Non-negative
			// IDs are used directly as an index into Options.HtmlAcs.
			if (id < 0)
				return id.ToString();
			return Options.HtmlAcs[(int)id].Text;
		}

		/// <summary>
		/// 編集中のファイルのフォルダから見た相対パスを '/' 区切りで返します。
		/// 編集中のファイル名がないとき、または共通のルートがないときは null を返します。
		/// </summary>
		public static string GetRelativePath(this string path, string baseFile)
		{
			if (string.IsNullOrEmpty(baseFile))
				return null;
			// Names are compared case-insensitively where '\' is the separator, and
			// case-sensitively otherwise.
			var comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			var from = Path.GetDirectoryName(Path.GetFullPath(baseFile));
			var to = Path.GetFullPath(path);
			// Paths on different roots (for example, different drives) have no relative form.
			if (!string.Equals(Path.GetPathRoot(from), Path.GetPathRoot(to), comparison))
				return null;

			var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			var fromParts = from.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			var toParts = to.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			int common = 0;
			// common stops one short of the end of toParts, so the target's own file name is never
			// counted as shared. Example: from C:\site\css and to C:\site\img\a.png give fromParts
			// [C:, site, css] and toParts [C:, site, img, a.png]. Then common is 2 and the result
			// is "../img/a.png".
			while (common < fromParts.Length && common < toParts.Length - 1 && string.Equals(fromParts[common], toParts[common], comparison))
				common++;

			// 共通でないフォルダの数だけ上がってから、対象のパスを下ります
			return string.Join("/", Enumerable.Repeat("..", fromParts.Length - common).Concat(toParts.Skip(common)));
		}

		/// <summary>
		/// 文字列中の \n、\t、\\ を、それが表す文字に変換します。
		/// </summary>
		public static string Unescape(this string text)
		{
			// Runs as a single left-to-right pass, so `\\n` becomes a backslash followed by a
			// literal 'n', not a newline. Other sequences such as \r are left as they are.
			return Regex.Replace(text, @"\\[nt\\]", m => m.Value == @"\n" ? "\n" : m.Value == @"\t" ? "\t" : "\\");
		}

		/// <summary>
		/// コンボボックスの現在の文字列を、まだなければ履歴としてドロップダウンリストに追加します。
		/// </summary>
		public static void AddCurrentText(this ComboBox box)
		{
			// Empty text is never stored. Contains compares by string equality, so "One" and "one"
			// are kept as separate entries.
			if (box.Text != "" && !box.Items.Contains(box.Text))
				box.Items.Add(box.Text);
		}

		/// <summary>
		/// Options.HtmlAcs の要素ごとに挿入メニューの項目を追加し、項目とその番号を action に渡します。
		/// </summary>
		public static void AddTagMenu(this ToolStripMenuItem menu, Action<ToolStripMenuItem, int> action)
		{
			// The index i passed to action is the same number that ToSettingText treats as a
			// CommandID for an insert-menu item.
			for (int i = 0; i < Options.HtmlAcs.Length; i++)
			{
				var item = new ToolStripMenuItem(Options.HtmlAcs[i].Text);
				menu.DropDownItems.Add(item);
				action(item, i);
			}
		}
	}
}
