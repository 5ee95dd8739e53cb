namespace Zenvatro.Css {
	using System;
	using System.Linq;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 機能疑似クラスのメソッドを提供します。
		/// </summary>
		public class SFunctionalPseudoClass<T> : SOption {
			/// <summary>
			/// 疑似クラスの内容を判定するメソッド。
			/// </summary>
			private readonly Func<HElement, T, bool> _isMatch;
			/// <summary>
			/// 疑似クラス名。
			/// </summary>
			private readonly string _name;
			/// <summary>
			/// 疑似クラスのパラメータ。
			/// </summary>
			private readonly T _parameter;

			/// <summary>
			/// 疑似クラスの内容を判定するメソッドを指定してセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">疑似クラス名。</param>
			/// <param name="parameter">疑似クラスパラメータ。</param>
			internal SFunctionalPseudoClass(SOption prev, string name, T parameter)
				: base(prev) {
				this._name = name;
				this._parameter = parameter;
			}

			/// <summary>
			/// 疑似クラスの内容を判定するメソッドを指定してセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">疑似クラス名。</param>
			/// <param name="parameter">疑似クラスパラメータ。</param>
			/// <param name="isMatch">セレクタのマッチングを判定するメソッド。</param>
			internal SFunctionalPseudoClass(SOption prev, string name, T parameter, Func<HElement, T, bool> isMatch)
				: this(prev, name, parameter) {
				this._isMatch = isMatch;
			}

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// Without a match function, as with :lang or unknown functions, only the parameter
				// is stored and the condition always passes.
				if (this._isMatch != null && !this._isMatch(element, this._parameter)) return false;
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				// The parameter is written through its ToString, so its text must read back as
				// valid CSS.
				return string.Concat(Prev, ":", this._name, "(", this._parameter, ")");
			}
		}
	}
}
