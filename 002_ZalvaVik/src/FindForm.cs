/*
 * Runs find and replace over the editor's active rich text box. getRegex builds a Regex from the
 * find text and the check boxes. 検索 marks every match in light gray. 置換 finds one match near the
 * caret through matching and swaps it in through Replace. すべて置換 rewrites the selection or the
 * whole text in one paste. With the selector box checked, 検索 instead parses the parent's txtHtml
 * and marks the parse positions of elements matching a CSS selector group, and the replace buttons
 * stay disabled. Results go to the parent's status label stlMain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Zenvatro.Html;
using Zenvatro.Css;
using System.Linq;

namespace ZalvaVik
{
	public partial class FindForm : Form
	{
		/// <summary>
		/// Editor whose ActiveChild is the target of each operation; the Target, TargetText and
		/// selection properties below read it afresh on every access.
		/// </summary>
		private EditForm parent;
		private int replaceHeight;  // 置換モードの高さ (設計時の 204 をフォントに合わせて拡大縮小したもの)

		public FindForm(EditForm parent)
		{
			InitializeComponent();
			this.parent = parent;
			// Read right after InitializeComponent and before any ModeChange, so it holds the full
			// replace-mode height; read after a Find-mode shrink it would store the smaller
			// height.
			replaceHeight = ClientSize.Height;
			// Index 0 is the selected-range item and index 1 the whole file, so any existing
			// selection makes the selection the default target.
			cmbTarget.SelectedIndex = parent.ActiveChild.SelectionLength > 0 ? 0 : 1;
		}

		public void Show(FindFormMode replaceMode)
		{
			// The mode is applied before showing, so the form appears already at the right height
			// and with the right buttons.
			ModeChange(replaceMode);
			this.Show(parent);
		}

		public bool TargetSelection
		{
			get { return cmbTarget.SelectedIndex == 0; }
			set { cmbTarget.SelectedIndex = value ? 0 : 1; }
		}

		private void ModeChange(FindFormMode mode)
		{
			switch (mode)
			{
				case FindFormMode.Find:
					tsFind.Checked = true;
					tsReplace.Checked = false;
					btnAllReplace.Visible = false;
					btnReplace.Visible = false;
					pnlReplace.Visible = false;
					chkLS.Enabled = true;
					// Shrinking from 204 to 162 as designed (scaled alike) lifts the bottom-anchored
					// pnlOptions from y 107 to 65, over the hidden pnlReplace at y 66.
					ClientSize = new Size(ClientSize.Width, replaceHeight * 162 / 204);
					break;
				case FindFormMode.Replace:
					tsFind.Checked = false;
					tsReplace.Checked = true;
					btnAllReplace.Visible = true;
					btnReplace.Visible = true;
					pnlReplace.Visible = true;
					chkLS.Enabled = true;
					ClientSize = new Size(ClientSize.Width, replaceHeight);
					break;
				default:
					break;
			}
		}

		private void 検索モード(object sender, EventArgs e)
		{
			ModeChange(FindFormMode.Find);
		}

		private void 置換モード(object sender, EventArgs e)
		{
			ModeChange(FindFormMode.Replace);
		}

		private void 検索(object sender, EventArgs e)
		{
			// Selector search always covers the whole parsed document, which is why checking the
			// selector box forces cmbTarget to the whole file.
			if (chkSelector.Checked)
			{
				var doc = HDocument.Parse(parent.txtHtml.Text);
				try
				{
					var s = new SSelectorGroup(txtFind.Text);
					parent.txtHtml.ResetMark();
					parent.txtHtml.Mark(Color.LightGray,
						doc.Descendants()
						.Where(s)
						.SelectMany(elm => elm.Annotations<HParseInfo>())
					);
					ShowResult();
				}
				catch (Exception ex)
				{
					MessageBox.Show("セレクタエラー：\n" + ex.Message, "μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				txtFind.AddCurrentText();
				if (parent.ActiveChild == null)
					return;
				try
				{
					// An invalid pattern throws from the Regex constructor and lands in the
					// warning below. Matches runs over the entire text even when the target is the
					// selection.
					var regex = getRegex();
					Target.ResetMark();
					Target.Mark(Color.LightGray,
						regex.Matches(Target.Text).Cast<Match>());
					ShowResult();
				}
				catch (Exception ex)
				{
					MessageBox.Show("正規表現エラー：\n" + ex.Message, "μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		private void 置換(object sender, EventArgs e)
		{
			txtFind.AddCurrentText();
			txtReplace.AddCurrentText();

			if (parent.ActiveChild == null)
				return;

			try
			{
				// Escapes such as \n are expanded before Replace, so its length reselection counts
				// the real inserted characters.
				Replace(matching(getRegex()), this.chkEscape.Checked ? txtReplace.Text.Unescape() : txtReplace.Text);
				parent.UndoRedoEnableChange();
			}
			catch (Exception ex)
			{
				MessageBox.Show("正規表現エラー：\n" + ex.Message, "μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void すべて置換(object sender, EventArgs e)
		{
			txtFind.AddCurrentText();
			txtReplace.AddCurrentText();

			if (parent.ActiveChild == null)
				return;

			Regex r;
			try { r = getRegex(); }
			catch (Exception ex)
			{
				MessageBox.Show("正規表現エラー：\n" + ex.Message, "μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			parent.stlMain.Text = (chkRegex.Checked ? "正規表現による置換\"" : "置換\"")
				+ txtFind.Text + "\"→\"" + txtReplace.Text + "\",大文字と小文字を区別" + (chkLS.Checked ? "する" : "しない");
			// Regex.Replace expands $ substitutions in the replacement, so in plain-text mode each
			// "$" is doubled and the text goes in as typed.
			var replacer = this.chkEscape.Checked ? txtReplace.Text.Unescape() : txtReplace.Text;
			if (!chkRegex.Checked)
				replacer = replacer.Replace("$", "$$");
			// For the whole file the text is selected and pasted over in one step; otherwise only
			// the selected text is rewritten and pasted back in its place.
			if (cmbTarget.SelectedIndex != 0)
			{
				parent.ActiveChild.SelectAll();
				parent.ActiveChild.Paste(r.Replace(Target.Text, replacer));
			}
			else
				parent.ActiveChild.Paste(r.Replace(Target.SelectedText, replacer));
			parent.UndoRedoEnableChange();
		}

		#region プライベートメソッド
		private Regex getRegex()
		{
			// An unchecked case box means IgnoreCase. Multiline is always on, so ^ and $ match at
			// each line break. In plain mode "a.b" becomes "a\.b" and matches only that literal
			// text.
			var op = (!chkLS.Checked ? RegexOptions.IgnoreCase : RegexOptions.None) | (chkReverse.Checked ? RegexOptions.RightToLeft : RegexOptions.None);
			var ptn = this.chkRegex.Checked ? txtFind.Text : Regex.Escape(txtFind.Text);
			return new Regex(ptn, RegexOptions.Multiline | op);
		}

		private Match matching(Regex reg)
		{
			// Example in whole-file mode: caret at 10 with 3 characters selected searches forward
			// from 13, and with nothing selected from 11. With no hit, the search restarts over
			// the whole text, which wraps around. A caret at the end of the text goes straight to
			// the whole-text search.
			if (cmbTarget.SelectedIndex != 0)
			{
				Match rslt = null;
				if (SelectionStart < TargetText.Length)
				{
					// RightToLeft scans leftward from startat, so it finds a match ending at or
					// before the caret. Forward search starts past the selection, or one past the
					// caret, so a match or replacement already selected there is skipped.
					rslt = reg.Match(TargetText, reg.Options.HasFlag(RegexOptions.RightToLeft) ? SelectionStart : SelectionStart + Math.Max(1, SelectionLength));
					if (!rslt.Success)
						rslt = reg.Match(TargetText);
				}
				else
					rslt = reg.Match(TargetText);
				return rslt;
			}
			else
				return reg.Match(TargetText, SelectionStart, SelectionLength);
		}

		private void ShowResult()
		{
			parent.stlMain.Text = (chkSelector.Checked ? "セレクタ\"" : chkRegex.Checked ? "正規表現\"" : "検索\"")
				+ txtFind.Text + "\",大文字と小文字を区別" + (chkLS.Checked ? "する" : "しない");
		}

		private void Replace(Match match, string replacer)
		{
			if (match.Success)
			{
				// In regex mode the group references in the replacement are expanded, as in
				// replace all.
				if (chkRegex.Checked)
					replacer = match.Result(replacer);
				TargetSelect(match.Index, match.Length);
				parent.ActiveChild.Paste(replacer);
				// Reselects the inserted text so that the next call starts past this replacement.
				TargetSelect(match.Index, replacer.Length);
				parent.stlMain.Text = (chkRegex.Checked ? "正規表現による置換\"" : "置換\"") 
					+ txtFind.Text + "\"→\"" + txtReplace.Text + "\",大文字と小文字を区別" + (chkLS.Checked ? "する" : "しない");
			}
			else
				parent.stlMain.Text = "指定されたテキストは見つかりませんでした。";
		}
		#endregion

		private ZenvatroRichTextBox Target
		{ get { return parent.ActiveChild; } }

		private string TargetText
		{ get { return parent.ActiveChild.Text; } set { parent.ActiveChild.Text = value; } }

		private int SelectionStart
		{ get { return parent.ActiveChild.SelectionStart; } set { parent.ActiveChild.SelectionStart = value; } }

		private int SelectionLength
		{ get { return parent.ActiveChild.SelectionLength; } set { parent.ActiveChild.SelectionLength = value; } }

		private void TargetSelect(int start, int length)
		{ parent.ActiveChild.Select(start, length); }

		private void txtFind_TextChanged(object sender, EventArgs e)
		{
			// An empty find text disables all three buttons; in selector mode the replace buttons
			// stay off for any text.
			var notEmpty = txtFind.Text.Length != 0;
			btnFind.Enabled = notEmpty;
			btnReplace.Enabled = notEmpty && !chkSelector.Checked;
			btnAllReplace.Enabled = notEmpty && !chkSelector.Checked;
		}

		private void chkSelector_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSelector.Checked)
				cmbTarget.SelectedIndex = 1;
			// Case, reverse, regex and target options only affect getRegex, which the selector
			// branch never calls, so they are greyed out while it is checked.
			chkRegex.Enabled = chkLS.Enabled = chkReverse.Enabled = cmbTarget.Enabled = !chkSelector.Checked;
			btnReplace.Enabled = btnAllReplace.Enabled = !chkSelector.Checked && txtFind.Text.Length != 0;
		}

		private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hiding keeps the instance and its field values for the next Show. Only the user's close
			// is turned into hiding, so the editor and the application can still close.
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			this.Hide();
		}

		private static object[] FindHistory = new object[0];
		private static object[] ReplaceHistory = new object[0];
	}
}
