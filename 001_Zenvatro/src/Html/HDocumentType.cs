/*
 * Represents a DOCTYPE declaration as a node holding two optional strings, and writes it in one of
 * three forms depending on which strings are set. Equality and hashing look only at PublicId and
 * Uri, and three static properties build the HTML 4.01 declarations.
 */
using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// DOCTYPE ステートメントを表すクラスです。
	/// </summary>
	public class HDocumentType : HNode
	{
		public HDocumentType(string publicId, string uri)
			: base(HNodeType.DocumentType)
		{
			this.PublicId = publicId;
			this.Uri = uri;
		}

		/// <summary>
		/// バージョンとその言語を表す公開識別子を取得または設定します。
		/// </summary>
		public string PublicId { get; set; }

		/// <summary>
		/// DTD を見つける場所を示すシステム識別子を取得または設定します。
		/// </summary>
		public string Uri { get; set; }

		/// <summary>
		/// クローンを生成します。
		/// </summary>
		/// <returns>生成されたオブジェクト。</returns>
		public override HNode Clone()
		{
			return new HDocumentType(PublicId, Uri);
		}
		
		/// <summary>
		/// 現在のオブジェクトを指定したインデントの文字列表現に変換します。
		/// </summary>
		/// <param name="indent">インデント。</param>
		/// <returns></returns>
		public override string ToString(int indent, HSaveOptions options)
		{
			// The root name follows the same upper-case option as element names; any other
			// FormatType writes it in lower case.
			string html = options.FormatType == SaveFormat.ElementNameToUpper ? "HTML" : "html";
			
			// Without a public identifier the short form is written, and Uri is ignored even if it
			// is set.
			if (PublicId == null)
			{
				return string.Format("{0}<!DOCTYPE {1}>\n", options.Indent(indent), html);
			}

			// A public identifier alone gives the PUBLIC form with one quoted string; with both
			// set there are two quoted strings. Every form ends in a newline.
			if (Uri == null)
			{
				return string.Format("{0}<!DOCTYPE {1} PUBLIC \"{2}\">\n", options.Indent(indent), html, PublicId);
			}

			return string.Format("{0}<!DOCTYPE {1} PUBLIC \"{2}\" \"{3}\">\n", options.Indent(indent), html, PublicId, Uri);
		}

		/// <summary>
		/// このインスタンスと指定したオブジェクトが等価であるかどうかを判断します。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// The as cast turns any object that is not an HDocumentType, including null, into
			// null, and the operator then returns false because this is never null.
			return this == (obj as HDocumentType);
		}

		/// <summary>
		/// このインスタンスのハッシュ コードを返します。
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Null parts count as 0, and the XOR of the two string hashes gives equal declarations
			// equal hashes, matching the operators.
			return (PublicId == null ? 0 : PublicId.GetHashCode()) ^ (Uri == null ? 0 : Uri.GetHashCode());
		}

		/// <summary>
		/// 2つの<see cref="HDocumentType"/>が等しいかを決定します。
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator ==(HDocumentType left, HDocumentType right)
		{
			//左側,右側どちらか片方だけがnullだった場合はfalseを返す
			if (Object.ReferenceEquals(left, null) ^ Object.ReferenceEquals(right, null))
			{
				return false;
			}

			//等価なら
			if (Object.ReferenceEquals(left, right))
			{
				// Same reference, or both null, counts as equal; since the one-null case has
				// already returned, the field comparison below only runs with two non-null
				// operands.
				return true;
			}

			//すべてのフィールドが等価であるかで判定
			return left.PublicId == right.PublicId && left.Uri == right.Uri;
		}

		/// <summary>
		/// 2つの<see cref="HDocumentType"/>が等しくないかを決定します。
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator !=(HDocumentType left, HDocumentType right)
		{
			//左側,右側どちらか片方だけがnullだった場合はtrueを返す
			if (Object.ReferenceEquals(left, null) ^ Object.ReferenceEquals(right, null))
			{
				return true;
			}

			//等価なら
			if (Object.ReferenceEquals(left, right))
			{
				return false;
			}

			//すべてのフィールドが等価であるかで判定
			return left.PublicId != right.PublicId || left.Uri != right.Uri;
		}

		/// <summary>
		/// Strictなタイプのドキュメントタイプを取得します。
		/// </summary>
		public static HDocumentType Html4Strict
		{
			// Each get builds a new instance, so changing the settable properties of one result
			// does not affect later calls.
			get { return new HDocumentType("-//W3C//DTD HTML 4.01//EN", "http://www.w3.org/TR/html4/strict.dtd"); }
		}

		/// <summary>
		/// Traditionalなタイプのドキュメントタイプを取得します。
		/// </summary>
		public static HDocumentType Html4Transitional
		{
			get { return new HDocumentType("-//W3C//DTD HTML 4.01 Transitional//EN", "http://www.w3.org/TR/html4/loose.dtd"); }
		}

		/// <summary>
		/// Framesetなタイプのドキュメントタイプを取得します。
		/// </summary>
		public static HDocumentType Html4Frameset
		{
			get { return new HDocumentType("-//W3C//DTD HTML 4.01 Frameset//EN", "http://www.w3.org/TR/html4/frameset.dtd"); }
		}
	}
}
