namespace Zenvatro.Css {
	using System;
	using System.Linq;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 属性の存在条件を検査するセレクタを提供します。
		/// </summary>
		public class SAttribute : SOption {
			/// <summary>
			/// 属性名。
			/// </summary>
			private readonly AName _name;

			/// <summary>
			/// 属性の存在条件を検査するセレクタを提供します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">属性名。</param>
			internal SAttribute(SOption prev, AName name)
				: base(prev) {
				this._name = name;
			}

			/// <summary>
			/// 属性名。
			/// </summary>
			public AName Name { get { return this._name; } }

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// Tests only that the attribute is present. Its value is ignored.
				if (element.Attribute(this._name) == null) return false;
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				// Prev is written first, so conditions come out in the order they were added.
				return string.Concat(Prev, "[", this._name, "]");
			}
		}
	}
}
