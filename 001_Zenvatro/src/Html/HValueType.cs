using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// <see cref="HElements.param"/>要素のvalue属性の指定方法を決定する値
	/// </summary>
	public enum HValueType
	{
		/// <summary>単純データとして値を渡す</summary>
		Data = 1,
		/// <summary>リンクとして値を渡す</summary>
		Ref = 2,
		/// <summary>オブジェクトデータとして値を渡す</summary>
		Object = 3,
	}
}
