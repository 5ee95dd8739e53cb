namespace Zenvatro.Css {
	using System;
	using System.Linq;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 属性値による値セレクタを提供します。
		/// </summary>
		public class SAttributeValue : SOption {
			/// <summary>
			/// 属性記号。左から順に、"=", "~=", "|=", "^=", "$=", "*="。
			/// </summary>
			private static readonly string[] infixes = { "=", "~=", "|=", "^=", "$=", "*=" };
			/// <summary>
			/// 属性名。
			/// </summary>
			private readonly AName _name;
			/// <summary>
			/// 属性値。
			/// </summary>
			private readonly string _value;
			/// <summary>
			/// 属性値一致の詳細条件。
			/// </summary>
			private readonly SValueMatch _matchType;

			/// <summary>
			/// 値による属性のセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="name">属性名。</param>
			/// <param name="matchType">属性値一致処理方法。</param>
			/// <param name="value">属性値。</param>
			internal SAttributeValue(SOption prev, AName name, SValueMatch matchType, string value)
				: base(prev) {
				this._name = name;
				this._value = value;
				this._matchType = matchType;
			}

			/// <summary>
			/// 属性名。
			/// </summary>
			public AName Name { get { return this._name; } }
			/// <summary>
			/// 属性値。
			/// </summary>
			public string Value { get { return this._value; } }
			/// <summary>
			/// 属性値一致の詳細条件。
			/// </summary>
			public SValueMatch MatchType { get { return this._matchType; } }

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				string a = element.Attribute(this._name).NullOr(att => att.Text);
				if (a == null) return false;
				// Both sides are lowercased, so every comparison ignores case.
				a = a.ToLower();
				switch (this._matchType) {
					case SValueMatch.Is:
						if (a != this._value.ToLower()) return false;
						break;
					case SValueMatch.Includes:
						// Splits on single spaces only. Tabs or other whitespace do not separate
						// words here.
						if (!a.Split(' ').Contains(this._value.ToLower())) return false;
						break;
					case SValueMatch.DashMatch:
						// Matches if the value equals the whole text or the part before a dash.
						// For "en-us", "en" matches and "us" does not.
						if (a != this._value.ToLower() && !a.StartsWith(this._value.ToLower() + "-")) return false;
						break;
					case SValueMatch.Begins:
						if (!a.StartsWith(this._value.ToLower())) return false;
						break;
					case SValueMatch.Ends:
						if (!a.EndsWith(this._value.ToLower())) return false;
						break;
					case SValueMatch.Contains:
						if (!a.Contains(this._value.ToLower())) return false;
						break;
				}
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				// The value is always written in double quotes. A match type beyond the table is
				// clamped to "*=".
				return string.Concat(Prev, "[", this._name, infixes[Math.Min((int)this._matchType, infixes.Length - 1)], "\"", this._value, "\"]");
			}
		}
	}
}
