namespace ZalvaVik
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using Zenvatro.Html;
	using System.ComponentModel;

	/// <summary>
	/// 編集支援機能を持ったRichTextBoxです。
	/// </summary>
	public class ZenvatroRichTextBox : RichTextBox
	{
		#region 定数、メッセージ転送

		private const int EM_GETLINECOUNT = 0xBA;  // 総行数を返します。
		private const int EM_LINELENGTH = 0xC1;  // 指定した行の長さを返します。
		private const int EM_GETFIRSTVISIBLELINE = 0xCE;  // 可視領域にある最初の行を返します。
		private const int EM_LINESCROLL = 0xB6;  // Scroll lines.
		private const int WM_SETREDRAW = 0x000B;  // 再描画のオン/オフを切り替えます。
		private const int EM_SETTABSTOPS = 0xCB; // タブ位置を設定します。

		[DllImport(@"User32.Dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(
			IntPtr hWnd, // handle to destination window
			int Msg, // message
			int wParam, // first message parameter
			int lParam // second message parameter
			);

		[DllImport(@"User32.Dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(
			IntPtr hWnd, // handle to destination window
			int Msg, // message
			int wParam, // first message parameter
			int[] lParam // second message parameter
			);

		#endregion

		private bool editing;  // 編集中か
		private int editLine;  // 編集中の行番号
		private bool prcsKey;  // IMEの処理状態
		private EditEventState activeKey;  // Back, Delete, InputKeyのいずれかを保持する。

		private bool mark;  // マークされているか

		UndoStack<UndoInfo> undoStack;

		private string oldText;
		private int oldStart;
		private string newText;

		bool _eventFlag;
		/// <summary>
		/// Writes are ignored while ZenvatroUpdate holds _eventFlagLocked, so a nested update cannot re-enable
		/// events before the outer one has restored the selection.
		/// </summary>
		private bool eventFlag
		{
			get { return _eventFlag; }
			set
			{
				if (!_eventFlagLocked)
				{
					_eventFlag = value;
				}
			}
		}
		bool _eventFlagLocked;

		static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

		int dragStart;  // 自分からドラッグドロップしたときの選択開始位置
		int dragLength;  // 自分からドラッグドロップしたときの選択文字数
		int dropIndex;	// ドロップしたキャレット位置

		bool dropped;  // ドロップしたということを渡す為のフラグ
		bool selfDrop;  // 自分からドラッグしたか

		DragDropEffects effect;

		System.Drawing.Point downPoint = System.Drawing.Point.Empty;

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public ZenvatroRichTextBox()
			: base()
		{
			this.editing = false;
			this.eventFlag = false;
			this.editLine = 0;
			this.activeKey = EditEventState.None;
			// The undo capacity is clamped to at least 1, so an option of zero or less still gives
			// a usable stack.
			this.undoStack = new UndoStack<UndoInfo>(Math.Max(1, Options.UndoCount));
		}

		#region プロパティ

		/// <summary>
		/// 総行数を取得します。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public int LineCount
		{
			get { return SendMessage(Handle, EM_GETLINECOUNT, 0, 0); }
		}
		/// <summary>
		/// 表示されている最初の行の行番号を取得します。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public int FirstVisibleLine
		{
			get { return SendMessage(Handle, EM_GETFIRSTVISIBLELINE, 0, 0); }
			// EM_LINESCROLL takes a relative count, so the target line is turned into a delta from
			// the current first visible line, e.g. going from 10 to 4 sends -6.
			set { SendMessage(Handle, EM_LINESCROLL, 0, value - this.FirstVisibleLine); }
		}
		/// <summary>
		/// 選択されている文字数を取得・設定します。
		/// </summary>
		/// <remarks>
		/// Mono counts each line break inside the selection twice here, so there the length of
		/// the selected text is returned instead.
		/// </remarks>
		public override int SelectionLength
		{
			get { return IsMono ? SelectedText.Length : base.SelectionLength; }
			set { base.SelectionLength = value; }
		}
		/// <summary>
		/// 選択されている文字列を取得・設定します。
		/// </summary>
		/// <remarks>
		/// Mono throws when a selection is replaced with text holding a line break, so there the
		/// selection is first removed without raising events, and the text then inserted.
		/// </remarks>
		public override string SelectedText
		{
			get { return base.SelectedText; }
			set
			{
				if (IsMono && value.IndexOf('\n') >= 0 && SelectionLength > 0)
				{
					bool flag = eventFlag;
					eventFlag = false;
					base.SelectedText = "";
					eventFlag = flag;
				}
				base.SelectedText = value;
			}
		}
		/// <summary>
		/// ドロップされたファイル名を挿入する文字列に変換する関数を取得・設定します。
		/// </summary>
		/// <remarks>
		/// 設定がされていない場合はファイル名がそのまま挿入されます。
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public Func<string, string> FileNameConverter { get; set; }

		/// <summary>
		/// デバッグ時に使用する、アンドゥ情報を取得します。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public IEnumerable<string> UndoSource
		{
			get { return undoStack.Source; }
		}

		/// <summary>
		/// ドラッグ＆ドロップを有効にするかどうかを示す値を取得または設定します。
		/// </summary>
		[Browsable(true)]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}
		/// <summary>
		/// 組み込みのドラッグドロップが有効かどうかを取得します。設定時は常に無効化され、AllowDrop の値は保持されます。
		/// </summary>
		[Browsable(false)]
		public bool EnableAutoDragDrop
		{
			get { return base.EnableAutoDragDrop; }
			set
			{
				bool allowdrop = base.AllowDrop;
				// Built-in drag-and-drop is always forced off because this class does its own
				// drag, drop and undo recording. Turning it off can change AllowDrop, so the value
				// is saved and put back.
				base.EnableAutoDragDrop = false;
				base.AllowDrop = allowdrop;
			}
		}

		#endregion

		/// <summary>
		/// 編集中の行の文字数をCR/LFを含んで返します。
		/// </summary>
		/// <returns>編集中の行の文字数</returns>
		public int GetLengthOfCurrentLine()
		{
			return SendMessage(Handle, EM_LINELENGTH, this.SelectionStart, 0);
		}

		/// <summary>
		/// 指定した行の文字数をCR/LFを含んで返します。
		/// </summary>
		/// <returns>指定した行の文字数</returns>
		public int GetLineLengthFromLine(int lineNumber)
		{
			return SendMessage(Handle, EM_LINELENGTH, this.GetFirstCharIndexFromLine(lineNumber), 0);
		}
		/// <summary>
		/// 指定した文字位置を含む行の文字数をCR/LFを含んで返します。
		/// </summary>
		/// <returns>指定した文字位置を含む行の文字数</returns>
		public int GetLineLengthFromIndex(int index)
		{
			return SendMessage(Handle, EM_LINELENGTH, index, 0);
		}

		/// <summary>
		/// 指定した範囲を選択します。
		/// </summary>
		/// <remarks>
		/// Mono can keep part of the old selection when a new one is set over it, so there the
		/// caret is first put at the start.
		/// </remarks>
		public new void Select(int start, int length)
		{
			if (IsMono) base.Select(start, 0);
			base.Select(start, length);
		}

		/// <summary>
		/// すべての文字を選択します。
		/// </summary>
		public new void SelectAll()
		{
			Select(0, TextLength);
		}

		/// <summary>
		/// 選択範囲の先頭がある行の最初の文字位置を返します。
		/// </summary>
		/// <remarks>
		/// Windows answers for the line where the selection starts; Mono answers for the line of
		/// the caret, at the end of a selection, so there the start is looked up.
		/// </remarks>
		public new int GetFirstCharIndexOfCurrentLine()
		{
			return IsMono ? GetFirstCharIndexFromLine(GetLineFromCharIndex(SelectionStart)) : base.GetFirstCharIndexOfCurrentLine();
		}

		/// <summary>
		/// タブ位置を一気に更新するメソッド。
		/// </summary>
		/// <param name="indents"></param>
		public void SetGlobalTab(int[] indents)
		{
			if (indents == null) { return; }
			SendMessage(Handle, EM_SETTABSTOPS, indents.Length, indents);
		}

		/// <summary>
		/// 再描画を停止します。
		/// </summary>
		public void BeginUpdate()
		{
			SendMessage(Handle, WM_SETREDRAW, 0, 0);
		}
		/// <summary>
		/// 再描画を再開し、コントロールを再描画します。
		/// </summary>
		public void EndUpdate()
		{
			SendMessage(Handle, WM_SETREDRAW, 1, 0);
			Invalidate();
		}

		/// <summary>
		/// Runs an action with redraw off and change events suppressed, then restores the selection
		/// and scroll position from before the action. If the text got shorter, the selection is
		/// clipped to the new length. For example, with a selection at 8 and length 5 and a text
		/// now 10 long, the result is Select(8, 2). An exception in the action leaves redraw off
		/// and events locked.
		/// </summary>
		public void ZenvatroUpdate(Action action)
		{
			// Kept per call, so a nested update restores its own selection and the outer one
			// still restores the selection from before it.
			int ud_start = SelectionStart;
			int ud_length = SelectionLength;
			int ud_scroll = FirstVisibleLine;

			// The flag is cleared before locking so it stays false for the whole action, including
			// handlers that try to set it. A nested update finds the lock held and leaves it to the
			// outermost update.
			eventFlag = false;

			bool outermost = !_eventFlagLocked;
			_eventFlagLocked = true;

			BeginUpdate();
			action();

			int l = TextLength;
			if (l < ud_start)  // 文字数が最低選択位置以下だとき
			{
				Select(l, 0);
			}
			else if (l < ud_start + ud_length)  // 文字数が最低選択位置以上、最高選択位置未満のとき
			{
				Select(ud_start, l - ud_start);
			}
			else
			{
				Select(ud_start, ud_length);
			}
			FirstVisibleLine = ud_scroll;
			
			EndUpdate();

			if (outermost)
			{
				_eventFlagLocked = false;

				// This always leaves events on, even if they were off before the call.
				eventFlag = true;
			}
		}

		#region マーク制御

		/// <summary>
		/// 指定した正規表現マッチの範囲を指定色でマークします。
		/// </summary>
		/// <param name="ranges"></param>
		public void Mark(Color color, IEnumerable<Match> ranges)
		{
			// Setting the flag lets the next caret move clear the colours through ResetMark.
			mark = true;
			ZenvatroUpdate(() =>
			{
				foreach (Match range in ranges)
				{
					SelectionStart = range.Index;
					SelectionLength = range.Length;
					SelectionBackColor = color;
				}
			});
		}
		/// <summary>
		/// 指定したHTMLパース結果の範囲を指定色でマークします。
		/// </summary>
		/// <param name="ranges"></param>
		public void Mark(Color color, IEnumerable<HParseInfo> ranges)
		{
			mark = true;
			ZenvatroUpdate(() =>
			{
				foreach (HParseInfo range in ranges)
				{
					SelectionStart = range.Index;
					SelectionLength = range.Length;
					SelectionBackColor = color;
				}
			});
		}
		/// <summary>
		/// (startA, lengthA, startB, lengthB, ...)
		/// のように指定してください。
		/// 引数の最後に1つ余った値は無視されます。
		/// </summary>
		/// <param name="ranges"></param>
		public void Mark(Color color, params int[] ranges)
		{
			mark = true;
			ZenvatroUpdate(() =>
			{
				// Values are read in start/length pairs. The i + 1 bound drops a trailing odd
				// value.
				for (int i = 0; i + 1 < ranges.Length; i += 2)
				{
					SelectionStart = ranges[i];
					SelectionLength = ranges[i + 1];
					SelectionBackColor = color;
				}
			});
		}
		/// <summary>
		/// 正規表現のマークをリセットします。
		/// </summary>
		public void ResetMark()
		{
			// The check avoids a full-text repaint on every caret move when nothing is marked.
			if (mark)
			{
				mark = false;
				ZenvatroUpdate(() =>
				{
					SelectAll();
					SelectionBackColor = BackColor;
				});
			}
		}

		/// <summary>
		/// 編集情報をリセットします。
		/// </summary>
		public void Reset()
		{
			editing = false;
			editLine = 0;
			undoStack.Reset();
		}

		#endregion

		#region UNDO/REDO/COPY/CUT/PASTE

		/// <summary>
		/// 一つ前の状態に戻します。
		/// </summary>
		public void Undo()
		{
			if (!undoStack.CanUndo) { return; }

			activeKey = EditEventState.None;

			UndoInfo current = undoStack.Undo();

			// A "\b" entry is a Backspace deletion. Its Start is the deleted character, so undo
			// reinserts it and puts the caret just after it, where it was before the key.
			if (current.NewText == "\b")
			{
				Select(current.Start, 0);
				PasteWithoutUndo(current.OldText);
				Select(current.Start + 1, 0);
			}
			else
			{
				// Replaces the inserted text with the old text and selects what was restored.
				Select(current.Start, current.NewText.Length);
				PasteWithoutUndo(current.OldText);
				Select(current.Start, current.OldText.Length);
			}
		}

		/// <summary>
		/// 一つ先の状態に戻します。
		/// </summary>
		public void Redo()
		{
			if (!undoStack.CanRedo) { return; }

			activeKey = EditEventState.None;

			UndoInfo current = undoStack.Redo();
			
			if (current.NewText == "\b")
			{
				// Redoing a Backspace removes the single character at Start.
				Select(current.Start, 1);
				PasteWithoutUndo("");
			}
			else
			{
				Select(current.Start, current.OldText.Length);
				PasteWithoutUndo(current.NewText);
				Select(current.Start + current.NewText.Length, 0);
			}
		}

		/// <summary>
		/// コピーします。
		/// </summary>
		public void Copy()
		{
			if (SelectionLength > 0)
			{
				Clipboard.SetText(SelectedText);
			}
		}
		/// <summary>
		/// 切り取りを行います。
		/// </summary>
		public void Cut()
		{
			if (SelectionLength > 0)
			{
				// The entry is filled before the text changes so it records the selection as it
				// was. Do then commits it.
				undoStack.Current.OldText = SelectedText;
				undoStack.Current.NewText = "";
				undoStack.Current.Start = SelectionStart;

				Clipboard.SetText(undoStack.Current.OldText);
				SelectedText = "";

				undoStack.Do();
			}
		}
		/// <summary>
		/// クリップボード貼り付けを行います。
		/// </summary>
		public void Paste()
		{
			if (Clipboard.ContainsText())
			{
				Paste(Clipboard.GetText());
			}
		}
		/// <summary>
		/// 同上。　クリップボードにある文字列を引数としています。
		/// </summary>
		/// <param name="target">貼り付ける文字列</param>
		public void Paste(string target)
		{
			// CR is stripped so that undo lengths match the control's LF-only text.
			target = target.Replace("\r", "");

			undoStack.Current.OldText = SelectedText;
			undoStack.Current.NewText = target;
			undoStack.Current.Start = SelectionStart;

			int first, length;

			// A multi-line paste can span several lines, so the range from the first affected line
			// to the end of the last line is reported before and after the change. The change
			// itself runs inside ZenvatroUpdate so that OnTextChanged does not record it a second time.
			if (target.IndexOfAny(new char[] { '\n' }) >= 0)
			{
				first = GetFirstCharIndexOfCurrentLine();
				length = SelectionStart + SelectionLength;
				// The length runs from the start of the current line to the end of the line that
				// holds the selection end.
				length = GetFirstCharIndexFromLine(GetLineFromCharIndex(length)) + GetLineLengthFromIndex(length) - first;
				OnBeginEditLine(new LineEditEventArgs(first, length));
				ZenvatroUpdate(() =>
				{
					SelectedText = target;
				});
				length = SelectionStart + target.Length;
				length = GetFirstCharIndexFromLine(GetLineFromCharIndex(length)) + GetLineLengthFromIndex(length) - first;
				OnEndEditLine(new LineEditEventArgs(first, length));
				Select(SelectionStart + target.Length, 0);
			}
			else
			{
				// Clearing activeKey stops OnTextChanged from recording this change again, since
				// Paste records it itself.
				activeKey = EditEventState.None;
				SelectedText = target;
			}

			undoStack.Do();
		}
		/// <summary>
		/// This does the same as Paste without recording undo, so Undo and Redo can replay entries
		/// without pushing new ones.
		/// </summary>
		private void PasteWithoutUndo(string target)
		{
			target = target.Replace("\r", "");

			int first, length;

			if (target.IndexOfAny(new char[] { '\n' }) >= 0)
			{
				first = GetFirstCharIndexOfCurrentLine();
				length = SelectionStart + SelectionLength;
				length = GetFirstCharIndexFromLine(GetLineFromCharIndex(length)) + GetLineLengthFromIndex(length) - first;
				OnBeginEditLine(new LineEditEventArgs(first, length));
				ZenvatroUpdate(() => { SelectedText = target; });
				length = SelectionStart + target.Length;
				length = GetFirstCharIndexFromLine(GetLineFromCharIndex(length)) + GetLineLengthFromIndex(length) - first;
				OnEndEditLine(new LineEditEventArgs(first, length));
			}
			else
			{
				activeKey = EditEventState.None;
				SelectedText = target;
			}
		}

		/// <summary>
		/// Undo 可能かどうかを示す値を取得します。
		/// </summary>
		public bool CanUndo { get { return undoStack.CanUndo; } }

		/// <summary>
		/// Redo 可能かどうかを示す値を取得します。
		/// </summary>
		public bool CanRedo { get { return undoStack.CanRedo; } }

		#endregion

		/// <summary>
		/// 指定したファイルを新しいファイルと見做して開きます。
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="encoding"></param>
		public void LoadFile(System.IO.Stream stream, Encoding encoding)
		{
			// The text is replaced inside ZenvatroUpdate so that OnTextChanged records no undo entry.
			// The whole text is then reported as edited, and the history is cleared by Reset.
			Select(0, 0);
			ZenvatroUpdate(() =>
			{
				System.IO.StreamReader streamReader = new System.IO.StreamReader(stream, encoding);
				SelectAll();
				SelectedText = streamReader.ReadToEnd();
			});
			OnBeginEditLine(new LineEditEventArgs(0, TextLength));
			OnEndEditLine(new LineEditEventArgs(0, TextLength));
			Select(0, 0);
			this.Reset();
		}

		#region イベント宣言

		/// <summary>
		/// 行イベント BeginEditLine を表します。
		/// </summary>
		public event LineEditEventHandler BeginEditLine;
		/// <summary>
		/// 行イベント EndEditLine を表します。
		/// </summary>
		public event LineEditEventHandler EndEditLine;
		/// <summary>
		/// 本体 KeyDown にIME対応処理をした KeyDown を表します。
		/// </summary>
		/// <remarks>IME入力に反応しVKの値を取得します。</remarks>
		public event KeyEventHandler SafeKeyDown;

		/// <summary>
		/// 本体の SelectionChanged をキャレット移動イベントにしたものを表します。
		/// </summary>
		public event EventHandler SafeSelectionChanged;

		/// <summary>
		/// 本体の TextChanged を内容変化イベントにしたものを表します。
		/// </summary>
		public event EventHandler SafeTextChanged;

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// 指定した行の入力イベントが発生する前に実行されます。
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeginEditLine(LineEditEventArgs e)
		{
			if (BeginEditLine != null)
			{
				BeginEditLine(this, e);
			}
		}
		/// <summary>
		/// 指定した行の入力イベントが発生した直後に実行されます。
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnEndEditLine(LineEditEventArgs e)
		{
			if (EndEditLine != null)
			{
				EndEditLine(this, e);
			}
		}

		#endregion

		private enum EditEventState : int
		{
			None = 0,
			Back = 1,
			Delete = 2,
			InputKey = 3
		}

		/// <summary>
		/// Saves the selection before a key changes the text so that OnTextChanged can build the
		/// undo entry. With an empty selection, Backspace and Delete are recorded here and now,
		/// because the removed character can no longer be read after the key.
		/// </summary>
		private void PreBeginEdit(EditEventState e)
		{
			activeKey = e;
			oldStart = this.SelectionStart;
			oldText = this.SelectedText;

			if (oldText == "")
			{
				// 戻る
				if (e == EditEventState.Back)
				{
					if (oldStart > 0)
					{
						ZenvatroUpdate(() => 
						{
							// Backspace removes the character before the caret, so it is read at
							// oldStart - 1.
							oldStart--;
							Select(oldStart, 1);
							oldText = SelectedText;
						});
						undoStack.Current.Start = oldStart;
						undoStack.Current.NewText = "\b";
						undoStack.Current.OldText = oldText;
						undoStack.Do();
						// A removed line break joins two lines, so the edited-line tracking is
						// ended.
						if (editing && oldText == "\n")
						{
							this.editing = false;
						}
					}
					// activeKey is cleared because the entry has already been recorded, which
					// keeps OnTextChanged from adding a duplicate.
					activeKey = EditEventState.None;
				}
				// 削除
				else if (e == EditEventState.Delete)
				{
					if (oldStart < TextLength)
					{
						ZenvatroUpdate(() =>
						{
							Select(oldStart, 1);
							oldText = SelectedText;
						});
						undoStack.Current.Start = oldStart;
						undoStack.Current.NewText = "";
						undoStack.Current.OldText = oldText;
						undoStack.Do();
						if (editing && oldText == "\n")
						{
							this.editing = false;
						}
					}
					activeKey = EditEventState.None;
				}
			}
		}

		private void LineEditBegin()
		{
			this.editing = true;
			this.editLine = this.GetLineFromCharIndex(SelectionStart);
			this.OnBeginEditLine(new LineEditEventArgs(
				this.GetFirstCharIndexFromLine(this.editLine),
				this.GetLineLengthFromLine(this.editLine))
				);
		}
		private void LineEditEnd()
		{
			// The line end event is raised inside ZenvatroUpdate so handlers that recolour text keep
			// the caret and scroll. A negative first index means the line no longer exists.
			ZenvatroUpdate(() =>
			{
				int first = GetFirstCharIndexFromLine(editLine);
				if (first >= 0)
				{
					OnEndEditLine(new LineEditEventArgs(first, GetLineLengthFromLine(editLine)));
				}
			});
			editLine = 0;
			editing = false;
		}
		#region メッセージ転送メソッド

		/// <summary>
		/// 本体の KeyDown です。押されたキーが IMEProcessKey でもVKの値を取得します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Modifier chords and a lone Shift do not start an edit.
			if (e.Control || e.Alt || e.KeyCode == Keys.ShiftKey) { return; }
			if (e.KeyCode == Keys.ProcessKey)
			{
				// IME sends ProcessKey over and over while composing. Only the first one starts an
				// edit, until the next TextChanged clears prcsKey.
				if (prcsKey) { return; }
				prcsKey = true;
			}
			else
			{
				prcsKey = false;
			}
			if (SafeKeyDown != null) { SafeKeyDown(this, e); }
			// Mono types Tab on key-down unless it is handled; it is typed in OnKeyPress instead,
			// after the KeyPress handlers, as Windows does.
			if (IsMono && e.KeyCode == Keys.Tab) { e.Handled = true; }
			if(!e.Handled)
			{
				switch (e.KeyCode)
				{
					case Keys.ProcessKey:
						{
							PreBeginEdit(EditEventState.InputKey);
							break;
						}
					case Keys.Back:
						{
							PreBeginEdit(EditEventState.Back);
							break;
						}
					case Keys.Delete:
						{
							PreBeginEdit(EditEventState.Delete);
							break;
						}
					case Keys.Return:
						{
							LineEditBegin();
							PreBeginEdit(EditEventState.InputKey);
							break;
						}
				}
			}
		}
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Windows applies Backspace and Enter on key-down, before KeyPress. Mono applies them
			// after KeyPress and only when it is left unhandled, so under Mono they are applied
			// here first and then marked handled.
			if (IsMono && (e.KeyChar == '\b' || e.KeyChar == '\r'))
			{
				if (e.KeyChar == '\r')
					SelectedText = "\n";
				else if (SelectionLength > 0 || SelectionStart > 0)
				{
					// The character to delete is selected without raising caret events.
					bool flag = eventFlag;
					eventFlag = false;
					if (SelectionLength == 0) Select(SelectionStart - 1, 1);
					eventFlag = flag;
					SelectedText = "";
				}
				base.OnKeyPress(e);
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
			// Backspace and Enter are already handled in OnKeyDown.
			if (e.KeyChar != '\b' && e.KeyChar != '\r')
			{
				PreBeginEdit(EditEventState.InputKey);
				if (IsMono && e.KeyChar == '\t' && !e.Handled)
				{
					SelectedText = "\t";
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// 本体の SelectionChanged 相当です。キャレット移動時に発生します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// Events are skipped during internal updates and while a drop is in progress.
			if (!eventFlag || dropped)
			{
				return;
			}
			if (SafeSelectionChanged != null) { SafeSelectionChanged(this, e); }
			if (editing)
			{
				// Moving the caret or selection off the edited line ends that line's edit and
				// triggers its re-highlight.
				if (GetLineFromCharIndex(this.SelectionStart) != editLine ||
					GetLineFromCharIndex(this.SelectionStart + this.SelectionLength) != editLine)
				{
					LineEditEnd();
				}
			}
			// 正規表現マークをリセットする。
			ResetMark();
		}
		/// <summary>
		/// 本体の TextChanged 相当ですが、内容変化のときのみ使ってください。 Undo情報の記録を行います。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			prcsKey = false;
			// A drop records its own undo entry, so the first TextChanged after it is skipped.
			if (dropped)
			{
				dropped = false;
				return;
			}
			if (!eventFlag) { return; }
			if (!editing)
			{
				LineEditBegin();
			}

			if (activeKey != EditEventState.None)
			{
				ZenvatroUpdate(() =>
				{
					// The text typed since PreBeginEdit runs from oldStart to the caret, and it
					// replaces oldText.
					Select(oldStart, this.SelectionStart - oldStart);
					newText = SelectedText;
				});
				if (oldText != newText)
				{
					undoStack.Current.OldText = oldText;
					undoStack.Current.Start = oldStart;
					undoStack.Current.NewText = newText;
					undoStack.Do();
				}
				activeKey = EditEventState.None;
			}
			// Raised after the undo entry is recorded, so that handlers see it.
			if (SafeTextChanged != null) { SafeTextChanged(this, e); }
		}
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
		}

		/// <summary>
		/// 本体の FontChanged 相当です。フォント変更時に全体を対象とした行イベントを発生させます。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			this.OnBeginEditLine(new LineEditEventArgs(0, this.Text.Length));
			this.OnEndEditLine(new LineEditEventArgs(0, this.Text.Length));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// 左ボタンが押されたとき、選択文字列上にマウスが押されたとき判定を開始する。
			if (e.Button == MouseButtons.Left)
			{
				// 左マージンに当たるときは無視
				if (ShowSelectionMargin && e.X <= 9) { return;}
				int downIndex = GetCharIndexFromPosition(e.Location);
				// A drag can only start from a press inside the current selection.
				if (SelectionStart <= downIndex && downIndex < SelectionStart + SelectionLength)
				{
					downPoint = e.Location;
				}
				else
				{
					downPoint = System.Drawing.Point.Empty;
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			downPoint = System.Drawing.Point.Empty;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (downPoint != System.Drawing.Point.Empty)
			{
				System.Drawing.Rectangle dragRect = new Rectangle(
					downPoint.X - SystemInformation.DragSize.Width / 2,
					downPoint.Y - SystemInformation.DragSize.Height / 2,
					SystemInformation.DragSize.Width, 
					SystemInformation.DragSize.Height);

				if (!dragRect.Contains(e.Location))
				{
					dragStart = SelectionStart;
					dragLength = SelectionLength;
					downPoint = Point.Empty;
					selfDrop = true;
					// DoDragDrop blocks until the drop ends, so selfDrop is true for the whole of
					// this control's own drag.
					DoDragDrop(SelectedText, DragDropEffects.All);
					selfDrop = false;
				}
			}
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				drgevent.Effect = DragDropEffects.Link;
			}
			else if (drgevent.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				drgevent.Effect = DragDropEffects.All;
			}
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				drgevent.Effect = DragDropEffects.Link;
			}
			else if (drgevent.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				// KeyState bit 8 is Ctrl, which turns the drop into a copy.
				if ((drgevent.KeyState & 8) == 8)
				{
					drgevent.Effect = DragDropEffects.Copy;
				}
				else
				{
					drgevent.Effect = DragDropEffects.Move;
				}
			}

			dropIndex = GetCharIndexFromPosition(PointToClient(new Point(drgevent.X, drgevent.Y)));
			// Dropping back inside the dragged text is refused.
			if (selfDrop && dragStart <= dropIndex && dropIndex < dragStart + dragLength)
			{
				dropIndex = dragStart;
				drgevent.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			string str = "";

			if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var files = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
				if ((files != null) && (files.Length >= 1))
				{
					str = FileNameConverter == null ? files[0] : FileNameConverter(files[0]);
				}
			}
			else if (drgevent.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				str = (string)drgevent.Data.GetData(DataFormats.UnicodeText);
			}
			str = str.Replace("\r", "");

			eventFlag = false;
			// The dropped flag makes OnTextChanged skip this insertion, because the entry is
			// recorded just below.
			dropped = true;

			// dropIndex was already shifted by OnQueryContinueDrag when a move removed text in
			// front of it.
			Select(dropIndex, 0);
			int first = GetFirstCharIndexOfCurrentLine();
			SelectedText = str;
			int currentLine = GetLineFromCharIndex(dropIndex + str.Length);
			OnEndEditLine(new LineEditEventArgs(first, GetFirstCharIndexFromLine(currentLine) + GetLineLengthFromLine(currentLine) - first));
			Select(dropIndex, str.Length);

			undoStack.Current.OldText = "";
			undoStack.Current.NewText = str;
			undoStack.Current.Start = dropIndex;
			undoStack.Do();

			Focus();

			eventFlag = true;
		}

		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			effect = gfbevent.Effect;
		}

		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
		{
			// For a move onto this control, the source is removed before OnDragDrop inserts the
			// text. That is why dropIndex is moved back by dragLength when the source came before
			// it.
			if (qcdevent.Action == DragAction.Drop && (effect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				eventFlag = false;
				Select(dragStart, dragLength);
				undoStack.Current.OldText = SelectedText;
				undoStack.Current.NewText = "";
				undoStack.Current.Start = dragStart;
				undoStack.Do();
				SelectedText = ""; 
				OnEndEditLine(new LineEditEventArgs(GetFirstCharIndexOfCurrentLine(), GetLengthOfCurrentLine()));

				eventFlag = true;

				if (dragStart + dragLength <= dropIndex)
				{
					dropIndex -= dragLength;
				}
			}
			// KeyState 2 is the right mouse button, which cancels the drag.
			if (qcdevent.KeyState == 2) { qcdevent.Action = DragAction.Cancel; }
		}
		#endregion
	}
}
