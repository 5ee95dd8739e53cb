namespace Zenvatro.Html
{
	/// <summary>
	/// インプット型
	/// </summary>
	public enum HInputType
	{
		/// <summary>一行テキストボックス</summary>
		Text = 1,
		/// <summary>パスワードなどの非表示一行テキストボックス</summary>
		Password = 2,
		/// <summary>択一ボタン</summary>
		Radio = 3,
		/// <summary>チェックボックス</summary>
		CheckBox = 4,
		/// <summary>ファイルアップロード</summary>
		File = 5,
		/// <summary>非表示の値</summary>
		Hidden = 6,
		/// <summary>送信ボタン</summary>
		Submit = 7,
		/// <summary>リセットボタン</summary>
		Reset = 8,
		/// <summary>画像による送信ボタン</summary>
		Image = 9,
		/// <summary>普通のボタン</summary>
		Button = 10,
	}
}
