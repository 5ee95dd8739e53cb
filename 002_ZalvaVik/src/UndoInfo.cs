namespace ZalvaVik
{
	using System;

	/// <summary>
	/// 文章編集の操作（文章の一部の入れ替え操作）の情報を保持します。
	/// </summary>
	public class UndoInfo
	{
		/// <summary>
		/// 元の文章の一部。
		/// </summary>
		public string OldText;
		/// <summary>
		/// 新しい文章の一部。
		/// </summary>
		public string NewText;
		/// <summary>
		/// 文章の位置。
		/// </summary>
		public int Start;

		/// <summary>
		/// 入れ替え情報を空白で初期化します。
		/// </summary>
		public UndoInfo()
		{
			// Strings start empty rather than null so that Undo, Redo and ToString can use their
			// Length and Replace.
			OldText = "";
			NewText = "";
			Start = 0;
		}

		public override string ToString()
		{
			// Line feed, tab and the "\b" Backspace marker are escaped so each entry prints on one
			// line.
			return string.Format("{0,4}, '{1}'→'{2}'", Start,
				OldText.Replace("\n", "\\n").Replace("\t", "\\t").Replace("\b", "\\b"),
				NewText.Replace("\n", "\\n").Replace("\t", "\\t").Replace("\b", "\\b"));
		}
	}
}
