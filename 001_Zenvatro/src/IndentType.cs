namespace Zenvatro
{
	/// <summary>
	/// インデントタイプ
	/// </summary>
	public enum IndentType
	{
		/// <summary>インデントしない</summary>
		None = 0,
		/// <summary>空白一文字のインデント</summary>
		Space1 = 1,
		/// <summary>空白二文字のインデント</summary>
		Space2,
		/// <summary>空白三文字のインデント</summary>
		Space3,
		/// <summary>空白四文字のインデント</summary>
		Space4,
		/// <summary>空白五文字のインデント</summary>
		Space5,
		/// <summary>空白六文字のインデント</summary>
		Space6,
		/// <summary>空白七文字のインデント</summary>
		Space7,
		/// <summary>空白八文字のインデント</summary>
		Space8,
		/// <summary>TAB文字</summary>
		TabChar = 255,
	}
}
