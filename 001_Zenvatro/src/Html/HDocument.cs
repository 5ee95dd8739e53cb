using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Zenvatro.Html
{
	/// <summary>
	/// HTML文書を表すクラスです。
	/// </summary>
	public class HDocument : HContainer
	{
		/// <summary>
		/// <see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public HDocument(object content)
			: base(HNodeType.Document)
		{
			//引数のコンテンツを追加する。追加方法が不明の場合はToStringを呼び出す。
			Add(content);
		}
		
		/// <summary>
		/// <see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public HDocument(params object[] contents)
			: base(HNodeType.Document)
		{
			//引数のコンテンツを追加する。追加方法が不明の場合はToStringを呼び出す。
			Add(contents);
		}

		/// <summary>
		/// ドキュメントを取得します。
		/// </summary>
		public override HDocument Document
		{
			// Returning itself ends the upward walk in HObject.Document for every node inside the
			// document.
			get { return this; }
		}


		/// <summary>
		/// 親ドキュメントのルート要素を取得します。
		/// </summary>
		public override HElement Root
		{
			// Unlike HNode.Root, this is simply the first element child, whatever its name. It is
			// null when the document has no element.
			get
			{
				//最初の1つを返す。
				return Elements().FirstOrDefault();
			}
		}

		/// <summary>
		/// <see cref="HDocumentType"/>オブジェクトを取得します。
		/// </summary>
		public HDocumentType DocumentType
		{
			get
			{
				// Only direct children are searched. The result is null when there is no document
				// type node.
				return (HDocumentType)Nodes().FirstOrDefault(n => n.NodeType == HNodeType.DocumentType);
			}
		}

		/// <summary>
		/// クローンを生成します。
		/// </summary>
		/// <returns>生成されたオブジェクト。</returns>
		public override HNode Clone()
		{
			// Only the child nodes are cloned into the new document. Annotations and event
			// handlers are not carried over.
			return new HDocument(Nodes().Select(n => n.Clone()).ToArray());
		}

		/// <summary>
		/// 現在のオブジェクトを指定したインデントの文字列表現に変換します。
		/// </summary>
		/// <param name="indent">インデント。</param>
		/// <returns></returns>
		public override string ToString(int indent, HSaveOptions options)
		{
			//復帰改行を挿入
			return Nodes().Aggregate("", (str, n) => (str == "" || str.EndsWith("\n")) ? str + n.ToString(indent, options) : str + "\n" + n.ToString(indent, options));
		}

		/// <summary>
		/// 指定されたファイルを投入して、<see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="path">HTMLが記載されたファイルへのパス。</param>
		/// <returns></returns>
		public static HDocument Load(string path)
		{
			//独自の構文解析機を使って実現
			return HParser.FromFile(path);
		}

		/// <summary>
		/// 指定されたストリームを投入して、<see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="stream">HTMLが記載されているストリーム。</param>
		/// <returns></returns>
		public static HDocument Load(Stream stream)
		{
			//独自の構文解析機を使って実現
			return HParser.FromStream(stream);
		}

		/// <summary>
		/// ファイルの文字コードを指定して、指定されたファイルを投入して、<see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="path">HTMLが記載されたファイルへのパス。</param>
		/// <param name="encoding">文字コードの標準。nullなら自動検出</param>
		/// <returns></returns>
		public static HDocument Load(string path, Encoding encoding)
		{
			//独自の構文解析機を使って実現
			return HParser.FromFile(path, encoding);
		}

		/// <summary>
		/// ファイルの文字コードを指定して、指定されたストリームを投入して、<see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="stream">HTMLが記載されているストリーム。</param>
		/// <returns></returns>
		public static HDocument Load(Stream stream, Encoding encoding)
		{
			//独自の構文解析機を使って実現
			return HParser.FromStream(stream, encoding);
		}

		/// <summary>
		/// HTMLが記述された文字列を投入して、<see cref="HDocument"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="text">HTMLが記載された文字列。</param>
		/// <returns></returns>
		public static HDocument Parse(string text)
		{
			//独自の構文解析機を使って実現
			return (HDocument)HParser.FromText(new HDocument(), text);
		}

		/// <summary>
		/// ストリームから適した文字エンコーディング（<see cref="Encoding"/>）を探します。
		/// </summary>
		/// <param name="stream">文字エンコーディングを検出するデータが記録された<see cref="Stream"/>。</param>
		/// <returns></returns>
		public static Encoding FindEncoding(Stream stream)
		{
			//独自の構文解析機を使って実現
			return HParser.GetEncoding(stream);
		}
	}
}
