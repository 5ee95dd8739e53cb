/*
 * Shows a candidate list next to the caret of a rich text box and replaces the typed span with the
 * chosen candidate. KeyPress runs a small state machine. A level-0 begin character opens the list,
 * and ordinary characters build completeText, which selects the first matching candidate. End,
 * next or child-begin characters paste the choice and move up or down levels. The stack holds the
 * parent node of each opened level, and completeStart and completeLength mark the span being
 * edited. Completion ends when the selection leaves that span, when the caret backspaces past its
 * start, or when focus goes anywhere other than the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Zenvatro.Html;

namespace ZalvaVik
{
	/// <summary>
	/// Popup completion for a ZenvatroRichTextBox: typing a level-0 begin token opens a list of ACSNode
	/// candidates, and end, next and begin tokens of deeper levels insert the choice and move
	/// between nested levels.
	/// </summary>
	public class AutoCompleter
	{
		// 自動補完で利用するコントロール
		ListBox lstACS;

		// 諸々の状態
		bool completing;
		/// <summary>
		/// Index where the filter text starts; Begin sets it one past the caret because the begin
		/// token typed by the user has not been inserted yet.
		/// </summary>
		int completeStart;
		/// <summary>
		/// Characters typed since Begin: up one per key, down one per backspace; going below zero
		/// means the caret backed over the start.
		/// </summary>
		int completeLength;
		string completeText;
		/// <summary>
		/// Index into acs.Levels for the current nesting depth; it matches the stack depth, since
		/// Child pushes a node (or null) for each level it opens.
		/// </summary>
		int level;
		AutoCompleteSource acs;
		// ラグ回避
		int lineHeight;
		Stack<ACSNode> stack;
		// ボタンにもたせるツールチップ
		ToolTip tip;
		// このインスタンスを設定するフォーム
		Form parentForm;
		ZenvatroRichTextBox target;

		/// <summary>
		/// Returns null when source is null, so callers must check before using the completer.
		/// </summary>
		public static AutoCompleter Apply(ZenvatroRichTextBox target, ToolTip toolTip, AutoCompleteSource source)
		{
			if (source == null) return null;
			return new AutoCompleter(target, toolTip, source);
		}

		/// <summary>
		/// The target must already sit on a form, because the list box is added to the result of
		/// FindForm.
		/// </summary>
		AutoCompleter(ZenvatroRichTextBox target, ToolTip toolTip, AutoCompleteSource source)
		{
			this.target = target;
			tip = toolTip;
			acs = source;
			
			stack = new Stack<ACSNode>();

			// キーダウン時
			this.target.WordWrap = false;
			this.target.KeyDown += Target_KeyDown;
			this.target.FontChanged += Target_FontChanged;
			this.target.KeyPress += Target_KeyPress;
			this.target.Leave += Target_Leave;
			this.target.SafeSelectionChanged += Target_SelectionChanged;

			// 自動補完対象リストを構築
			lstACS = new ListBox();
			lstACS.Visible = false;
			lstACS.Width = 180;
			lstACS.Height = 108;
			lstACS.ItemHeight = 12;
			lstACS.TabStop = false;
			lstACS.BorderStyle = BorderStyle.FixedSingle;
			lstACS.CausesValidation = false;
			// Clicking the list gives focus back to the text box so typing keeps filtering;
			// Target_Leave ignores the moment focus is on the list.
			lstACS.Click += (sender, e) => { this.target.Focus(); };
			lstACS.SelectedIndexChanged += (sender, e) =>
			{
				var node = (ACSNode)lstACS.SelectedItem;
				if (node == null) return;
				tip.Show(node.Comment, parentForm, new Point(lstACS.Right + 8, lstACS.Bottom), 5000);
			};
			lstACS.DoubleClick += (sender, e) => { DecideAndBreak(); };

			parentForm = this.target.FindForm();
			parentForm.Controls.Add(lstACS);
			lstACS.BringToFront();

			// 行の高さを計算するために実行
			Target_FontChanged(this, EventArgs.Empty);
		}

		void Target_FontChanged(object sender, EventArgs e)
		{
			target.ZenvatroUpdate(() =>
			{
				if (target.LineCount == 1) target.AppendText("\n");
				lineHeight = target.GetPositionFromCharIndex(target.GetFirstCharIndexFromLine(1)).Y;
			});
		}

		#region イベント

		void Target_KeyDown(object sender, KeyEventArgs e)
		{
			if (!completing) return;

			switch (e.KeyData)
			{
				// Navigation keys are marked handled so the caret stays put. Up can reach -1 (no
				// selection), while PageUp stops at 0 and both Down keys stop at the last item.
				case Keys.Up: e.Handled = true; lstACS.SelectedIndex = Math.Max(-1, lstACS.SelectedIndex - 1); return;
				case Keys.Down: e.Handled = true; lstACS.SelectedIndex = Math.Min(lstACS.Items.Count - 1, lstACS.SelectedIndex + 1); return;
				case Keys.PageUp: e.Handled = true; lstACS.SelectedIndex = Math.Max(0, lstACS.SelectedIndex - 8); return;
				case Keys.PageDown: e.Handled = true; lstACS.SelectedIndex = Math.Min(lstACS.Items.Count - 1, lstACS.SelectedIndex + 8); return;
				// Right is passed through; moving the caret past the span end then ends completion
				// in Target_SelectionChanged.
				case Keys.Right: e.Handled = false; return;
			}
		}

		void Target_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (completing)
			{
				var lc = acs.Levels[level];

				// 終了トークンが入力された
				if (lc.EndToken.Contains(e.KeyChar))
				{
					// Handled is set so the end character, already pasted by Decide, is not
					// inserted a second time.
					Decide(e.KeyChar);
					e.Handled = true;
					if (level == 0)
					{
						Break(); // 第0層を抜ける　これ以上レベルを下がれないのでreturnで終了
					}
					else
					{
						--level;

						// Each parent level that also ends on this character is closed in turn,
						// and its node's After text is pasted. If levels 1 and 0 share an end
						// character, one keypress closes both and ends completion.
						while (acs.Levels[level].EndToken.Contains(e.KeyChar)) // childAfterがある場合はそれを何重にも飛び越す
						{
							// A null entry means Child had no selected candidate, so there is no
							// After text to paste.
							if (stack.Peek() != null) target.ZenvatroUpdate(() => { target.Paste(stack.Peek().After); });
							if (level == 0) { Break(); return; }
							--level;
							stack.Pop();
						}

						// nextを挟んでいた場合は確定したのでスタックから降ろす
						if (acs.Levels[level].NextToken.Contains(e.KeyChar)) { stack.Pop(); var node = stack.Peek(); if (node != null) Begin(level, stack.Peek().Nodes); --completeStart; }
					}
					return;
				}

				// nextノート入力が入力された
				if (lc.NextToken.Contains(e.KeyChar)) { Next(e.KeyChar); --completeStart; e.Handled = true; return; }

				// 次のレベルの開始トークンが入力された かつ 候補が1件以上ある
				if (lstACS.Items.Count >= 1 && acs.Levels.Length > level + 1 && acs.Levels[level + 1].BeginToken.Contains(e.KeyChar)) { Child(e.KeyChar); --completeStart; e.Handled = true; return; }

				// Example: right after Begin, a backspace makes completeLength -1, which ends
				// completion because the begin token itself was deleted.
				if (e.KeyChar == (char)Keys.Back) --completeLength; // バックスペース
				else ++completeLength;

				if (completeLength < 0) { Break(); return; }
				// SelectionStart still holds the position before this character: with
				// completeStart 10 and the caret at 12, typing 'a' inserts it at offset 2 of
				// completeText.
				if (completeLength == 0) completeText = "";
				else if (e.KeyChar == (char)Keys.Back) completeText = completeText.Remove(target.SelectionStart - completeStart, 1);
				else completeText = completeText.Insert(target.SelectionStart - completeStart, e.KeyChar.ToString());

				// FindString matches the first item starting with the text, ignoring case, or
				// returns -1, which clears the selection.
				var index = lstACS.FindString(completeText);
				if (completeText != "") lstACS.SelectedIndex = index;
				else lstACS.SelectedIndex = -1;
			}
			else if (acs.Levels[0].BeginToken.Contains(e.KeyChar)) Begin(); // 自動化対象に入っていない場合に、 入力文字が始まりカッコだったら
		}

		void Target_SelectionChanged(object sender, EventArgs e)
		{
			// 自動補完対象範囲外に切り替わったら
			if (completing && (target.SelectionLength > 0 || target.SelectionStart < completeStart || target.SelectionStart > completeStart + completeLength)) Break();
		}

		void Target_Leave(object sender, EventArgs e)
		{
			// 自動補完が入力した文字を削除可能にしてもいいが、クリップボードを消してしまうので却下
			if (parentForm.ActiveControl == lstACS) return;
			lstACS.Visible = false;
			tip.Hide(parentForm);
			completing = false;
		}

		#endregion

		#region プロパティ

		public AutoCompleteSource Source
		{
			get { return acs; }
			// Assigning null keeps the current source.
			set { acs = (value ?? acs); }
		}

		public bool Completing { get { return completing; } }

		#endregion

		/// <summary>
		/// A new level-0 completion drops any parent nodes left from an earlier session.
		/// </summary>
		void Begin()
		{
			stack.Clear();
			Begin(0, acs.Nodes);
			lstACS.Visible = true;
		}

		/// <summary>
		/// Hides the list and tooltip only; text already typed stays.
		/// </summary>
		public void Break()
		{
			completing = false;
			lstACS.Visible = false;
			tip.Hide(parentForm);
		}

		/// <summary>
		/// Replaces the span with Prefix+Text+Suffix+endToken, then After, and places the caret
		/// before After. Example: Prefix "&lt;", Text "b", end '&gt;' and After "&lt;/b&gt;" give
		/// "&lt;b&gt;&lt;/b&gt;" with the caret at completeStart+3. When Comment equals the literal
		/// checked below, the caret stops right after Text instead. '\0' selects the level's first
		/// end token.
		/// </summary>
		public void Decide(char endToken='\0')
		{
			// 単に決定する場合は ツリー状態を維持し、コンテクスト値は変更しない
			if (lstACS.SelectedIndex != -1)
			{
				if (endToken == '\0') endToken = acs.Levels[level].EndToken[0];
				var acsn = (ACSNode)lstACS.SelectedItem;
				var newText = acsn.Prefix + acsn.Text + acsn.Suffix + endToken;
				target.ZenvatroUpdate(() =>
				{
					target.Select(completeStart, completeLength);
					target.Paste(newText + acsn.After);
				});
				target.Select(acsn.Comment == "コメント" ? completeStart + acsn.Text.Length : completeStart + newText.Length, 0);
			}
			else
			{
				// With no candidate, only the end token is inserted after the typed span.
				if (endToken == '\0') endToken = acs.Levels[level].EndToken[0];
				target.Select(completeStart + completeLength, 0);
				target.ZenvatroUpdate(() => { target.Paste(endToken.ToString()); });
				target.Select(target.SelectionStart + 1, 0);
			}
		}

		/// <summary>
		/// Like Decide but without an end token. It returns false and changes nothing when no item
		/// is selected.
		/// </summary>
		public bool DecideAndBreak()
		{
			// 決定して終了する場合は、変更せず、終了する　決定できない場合は、何もしない
			if (lstACS.SelectedIndex != -1)
			{
				var acsn = (ACSNode)lstACS.SelectedItem;
				var newText = acsn.Prefix + acsn.Text + acsn.Suffix;
				target.ZenvatroUpdate(() =>
				{
					target.Select(completeStart, completeLength);
					target.Paste(newText + acsn.After);
				});
				target.Select(acsn.Comment == "コメント" ? completeStart + acsn.Text.Length : completeStart + newText.Length, 0);
				Break();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Pastes the choice, the next token and NextAfter, then reopens the same level with the
		/// children of the parent on top of the stack.
		/// </summary>
		public void Next(char endToken)
		{
			if (lstACS.SelectedIndex != -1)
			{
				var acsn = (ACSNode)lstACS.SelectedItem;
				var newText = acsn.Prefix + acsn.Text + acsn.Suffix + endToken + acsn.NextAfter;
				target.ZenvatroUpdate(() =>
				{
					target.Select(completeStart, completeLength);
					target.Paste(newText);
				});
				target.Select(completeStart + newText.Length, 0);
				Begin(level, stack.Peek().Nodes);
			}
			else
			{
				if (endToken == '\0') endToken = acs.Levels[level].NextToken[0];
				target.Select(completeStart + completeLength, 0);
				target.ZenvatroUpdate(() => { target.Paste(endToken.ToString()); });
				target.Select(target.SelectionStart + 1, 0);
			}
		}

		/// <summary>
		/// Pastes the choice, the begin token and ChildAfter, then opens level+1 under the chosen
		/// node.
		/// </summary>
		public void Child(char endToken)
		{
			if (lstACS.SelectedIndex != -1)
			{
				var acsn = (ACSNode)lstACS.SelectedItem;
				var newText = acsn.Prefix + acsn.Text + acsn.Suffix + endToken + acsn.ChildAfter;
				target.ZenvatroUpdate(() =>
				{
					target.Select(completeStart, completeLength);
					target.Paste(newText);
				});

				// 要特殊処理
				if (acsn.ChildAfter == "\"\"")
				{
					target.Select(completeStart + newText.Length - 1, 0);
					Break();
					return;
				}

				target.Select(completeStart + newText.Length, 0);
				stack.Push(acsn);
				// With no child candidates the list is hidden, but completing stays true so end
				// and next tokens still close the level.
				if (acsn.Nodes.Length > 0) Begin(level + 1, acsn.Nodes);
				else { Begin(level + 1, acsn.Nodes); lstACS.Visible = false; tip.Active = false; }
			}
			else
			{
				if (endToken == '\0') endToken = acs.Levels[level + 1].BeginToken[0];
				target.Select(completeStart + completeLength, 0);
				target.ZenvatroUpdate(() => { target.Paste(endToken.ToString()); });
				target.Select(target.SelectionStart + 1, 0);

				// A null entry keeps the stack depth in step with level when no candidate was
				// chosen.
				stack.Push(null);
				Begin(level + 1, new ACSNode[0]);
				lstACS.Visible = false;
				tip.Active = false;
			}
		}

		/// <summary>
		/// Starts a level. The span begins after the caret, and the list is placed one line below
		/// the caret, 4 px to the right.
		/// </summary>
		void Begin(int newLevel, ACSNode[] nodes)
		{
			completing = true;
			level = newLevel;
			// Callers that have already pasted the token themselves subtract 1 afterwards.
			completeStart = target.SelectionStart + 1;
			completeLength = 0;

			// 候補リストのLocationをフォームのクライアント座標に変換して利用する
			var cp = parentForm.PointToClient(target.PointToScreen(target.GetPositionFromCharIndex(target.SelectionStart)));
			cp.X += 4;
			cp.Y += lineHeight;

			lstACS.BeginUpdate();
			lstACS.Location = cp;
			// If the list would cross the form bottom, it flips above the caret by its height plus
			// one line plus 2 px. The right edge is clamped in the same way.
			if (lstACS.Bottom >= parentForm.ClientSize.Height) lstACS.Top -= lstACS.Height + lineHeight + 2;
			if (lstACS.Right >= parentForm.ClientSize.Width) lstACS.Left = parentForm.ClientSize.Width - lstACS.Width - 2;			
			lstACS.DataSource = nodes;
			// The list is sized to show nine items.
			lstACS.Height = lstACS.GetItemHeight(0) * 9;
			lstACS.SelectedIndex = -1;
			lstACS.EndUpdate();

			lstACS.Visible = true;
			tip.Active = true;

			lstACS.Refresh();

			completeText = "";
		}

		/// <summary>
		/// Starts completion at a chosen level with node as its only parent, replacing any earlier
		/// nesting.
		/// </summary>
		public void Begin(int newLevel, ACSNode node)
		{
			stack.Clear();
			stack.Push(node);
			Begin(newLevel, node.Nodes);
			lstACS.Visible = true;
		}

		/// <summary>
		/// Starts a level-0 completion and shifts the span. For example, offset -1 makes the span
		/// start at the caret itself.
		/// </summary>
		public void Begin(int offset)
		{
			Begin();
			completeStart += offset;
		}
	}
}
