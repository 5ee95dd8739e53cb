namespace Zenvatro.Css {
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// セレクタの疑似要素部分の表現を提供します。
		/// </summary>
		public class SPseudoElement {
			/// <summary>
			/// 疑似要素　要素の最初の行。
			/// </summary>
			public static readonly SPseudoElement FirstLine = new SPseudoElement("first-line");
			/// <summary>
			/// 疑似要素　要素の最初の文字。
			/// </summary>
			public static readonly SPseudoElement FirstLetter = new SPseudoElement("first-letter");
			/// <summary>
			/// 疑似要素　抽出された要素の直前。
			/// </summary>
			public static readonly SPseudoElement Before = new SPseudoElement("before");
			/// <summary>
			/// 疑似要素　抽出された要素の直後。
			/// </summary>
			public static readonly SPseudoElement After = new SPseudoElement("after");
			/// <summary>
			/// 疑似要素名。
			/// </summary>
			private readonly string _name;

			/// <summary>
			/// 指定した要素名でCSS3セレクタの疑似要素部分のクラスを初期化します。
			/// </summary>
			private SPseudoElement(string name) {
				this._name = name;
			}

			/// <summary>
			/// 疑似要素名。
			/// </summary>
			public string Name { get { return this._name; } }

			/// <summary>
			/// セレクタの疑似要素部分の表現を返します。
			/// </summary>
			public override string ToString() {
				// Written with a single colon, for example ":before".
				return ":" + this._name;
			}
		}
	}
}
