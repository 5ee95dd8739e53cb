namespace ZalvaVik
{
	using System;

	/// <summary>
	/// LineEditEventに渡されるデータを格納します。
	/// </summary>
	public class LineEditEventArgs : EventArgs
	{
		/// <summary>
		/// 編集対象となった行の始めの文字位置を取得します。
		/// </summary>
		public int Start { get; private set; }
		/// <summary>
		/// 編集対象となった行の文字数を取得します。
		/// </summary>
		public int Length { get; private set; }
		/// <summary>
		/// 編集対象となった行の最後の文字位置の次の位置を取得します。
		/// </summary>
		public int End { get { return Start + Length; } }

		/// <summary>
		/// 指定した情報を格納するイベントデータを生成します。
		/// </summary>
		/// <param name="start">編集対象となった行の始めの文字位置</param>
		/// <param name="length">編集対象となった行の文字数</param>
		public LineEditEventArgs(int start, int length)
		{
			// Start is a character index and Length counts the line break, so End is the index
			// just past the edited range.
			this.Start = start;
			this.Length = length;
		}
	}
}
