using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// ノードの種類
	/// </summary>
	public enum HNodeType
	{
		/// <summary>ノードが要素である事を示します</summary>
		Element,
		/// <summary>ノードが属性である事を示します</summary>
		Attribute,
		/// <summary>ノードがドキュメントである事を示します</summary>
		Document,
		/// <summary>ノードがドキュメントタイプである事を示します</summary>
		DocumentType,
		/// <summary>ノードがエンティティ参照を解決する際、及び、区切られた値をもつ属性を構成する際に生じる連続した文字シーケンスである要素または属性テキストのノード</summary>
		Text,
		/// <summary>ノードが整形済みテキストである事を示します</summary>
		PreformattedText,
		/// <summary>ノードがコメントである事を示します</summary>
		Comment,
		/// <summary>ノードが XML の CDATA セクションである事を示します</summary>
		CData,
	}
}
