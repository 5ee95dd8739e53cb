namespace Zenvatro.Css {
	using System;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 疑似クラスを提供します。
		/// </summary>
		public class SPseudoClass : SOption {
			/// <summary>
			/// 疑似クラスの内容を判定するメソッド。
			/// </summary>
			private readonly Func<HElement, bool> _isMatch;
			/// <summary>
			/// 疑似クラス名。
			/// </summary>
			private readonly string _name;

			/// <summary>
			/// 指定した疑似クラス名でセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">疑似クラス名。</param>
			internal SPseudoClass(SOption prev, string name)
				: base(prev) {
				// Built without a match function, so only the name takes part, and IsMatch checks
				// only Prev.
				this._name = name;
			}

			/// <summary>
			/// 指定した疑似クラス名で疑似クラスを満たすかどうかを判定するメソッドの指定子でセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">疑似クラス名。</param>
			/// <param name="isMatch">疑似クラスを満たすかを判定するメソッド。</param>
			internal SPseudoClass(SOption prev, string name, Func<HElement, bool> isMatch)
				: base(prev) {
				this._name = name;
				this._isMatch = isMatch;
			}

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// A null match function means the condition always passes.
				if (this._isMatch != null && !this._isMatch(element)) return false;
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				return Prev + ":" + this._name;
			}
		}
	}
}
