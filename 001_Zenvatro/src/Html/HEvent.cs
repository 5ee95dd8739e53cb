namespace Zenvatro.Html
{
	/// <summary>
	/// オブジェクトの参照先に変更が発生した時のイベントハンドラ
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">変更点を示す引数</param>
	public delegate void HObjectChangeEventHandler(HObject sender,HObjectChange e);

	/// <summary>
	/// オブジェクトの変更点を登録する値
	/// </summary>
	public enum HObjectChange
	{
		/// <summary>新しく追加された事を示す[名前違い含む]</summary>
		Add = 0,
		/// <summary>オブジェクトの要素名が変更された事をしめす</summary>
		Name = 1,
		/// <summary>オブジェクトから対象が除去された事をしめす</summary>
		Remove = 2,
		/// <summary>オブジェクトの値が変更された事をしめす</summary>
		Value = 3,
	}
}
