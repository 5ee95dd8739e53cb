namespace Zenvatro.Css {
	using System;
	using System.Linq;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 要素のクラス属性値がクラス名と一致するかを判定するセレクタを提供します。
		/// </summary>
		public class SClass : SOption {
			/// <summary>
			/// クラス名。
			/// </summary>
			private readonly string _name;

			/// <summary>
			/// クラスセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">クラス名。</param>
			internal SClass(SOption prev, string name)
				: base(prev) {
				this._name = name;
			}

			/// <summary>
			/// クラス名。
			/// </summary>
			public string Name { get { return this._name; } }

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// The class attribute is read as a string array, and the match is against whole
				// class names with case kept. Elements without a class attribute never match.
				string[] c = element.Attribute<string[]>(AName.Class).NullOr(a => a.Value);
				if (c == null) return false;
				if (!c.Contains(this._name)) return false;
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				return Prev + "." + this._name;
			}
		}
	}
}
