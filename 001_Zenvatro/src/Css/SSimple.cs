/*
 * Represents one compound of a selector: an optional element type name, a chain of SOption
 * conditions, and a link to the preceding compound together with the combinator that joins them.
 * Compounds form a singly linked list from the rightmost one back to the first, and IsMatch
 * follows it: it checks the element's own name and conditions, then moves to the parent, an
 * earlier sibling or an ancestor according to the combinator and tests the previous compound
 * there. Instances are never changed; Combine and ReplaceOption return new compounds.
 */
namespace Zenvatro.Css {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// CSS3要素セレクタ(ELimentName)、属性セレクタ(.[]#)、疑似クラスの三種の組み合わせをもつメソッドを提供します。
		/// </summary>
		public class SSimple : SSelectorBase {
			/// <summary>
			/// コンビネーターに対応する文字列。
			/// </summary>
			private static readonly string[] cmbnStr = { "", " ", " > ", " + ", " ~ " };
			/// <summary>
			/// 要素型名。
			/// </summary>
			private readonly EName _name;
			/// <summary>
			/// 先行するセレクタ。
			/// </summary>
			private readonly SSimple _prev;
			/// <summary>
			/// コンビネーター。
			/// </summary>
			private readonly SCombinator _combinator;
			/// <summary>
			/// セレクタの内容。
			/// </summary>
			private readonly SOption _option;
			/// <summary>
			/// ユニバーサルセレクタです。
			/// </summary>
			public static readonly SSimple Universal = new SSimple(null, null, SCombinator.None);

			/// <summary>
			/// 先行するセレクタ。
			/// </summary>
			public SSimple Prev { get { return _prev; } }
			/// <summary>
			/// コンビネーター。
			/// </summary>
			public SCombinator Combinator { get { return _combinator; } }
			/// <summary>
			/// 要素型名を返します。
			/// </summary>
			public EName TypeName { get { return this._name; } }
			/// <summary>
			/// 現在のセレクタの形式。
			/// </summary>
			public SOption Option { get { return this._option; } }
			/// <summary>
			/// 現在のセレクタの形式配列。要素セレクタが前の場合はセレクタへ適用されます。
			/// </summary>
			public IEnumerable<SOption> Options {
				// Yields the conditions from newest to oldest by following Prev; the parser wraps
				// earlier conditions in each new one, so for "a.x#y" the id comes first, then the
				// class.
				get {
					SOption _r = _option;

					while (_r != null) {
						yield return _r;
						_r = _r.Prev;
					}
				}
			}

			/// <summary>
			/// CSS3要素セレクタ(ELimentName)型の指定子クラスを初期化します。
			/// </summary>
			internal SSimple(EName typeName, SSimple prevSelector, SCombinator combinator, SOption option = null) {
				_name = typeName;
				_prev = prevSelector;
				_combinator = combinator;
				_option = option;
			}

			/// <summary>
			/// 指定したノードがこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// A null name skips the type test, so the compound then acts as a universal
				// selector.
				if (_name != null && element.Name != _name) return false;
				if (this._option != null && !this._option.IsMatch(element)) return false;
				// Without a predecessor the compound alone decides.
				if (this._prev == null) return true;

				switch (this._combinator) {
					case SCombinator.None:
						// With None, an existing predecessor is not checked.
						return true;
					case SCombinator.Child:
						// A null parent reaches IsMatch as null and fails at its first check.
						return this._prev.IsMatch(element.Parent);
					case SCombinator.Adjacent:
						// FirstOrDefault yields null when there are no earlier siblings, and null
						// never matches.
						return this._prev.IsMatch(element.ElementsBeforeSelf().FirstOrDefault());
					case SCombinator.Descendant:
						// Accepts if any ancestor satisfies the previous compound; Sibling below
						// does the same over earlier siblings.
						return element.Ancestors().Any(this._prev);
					case SCombinator.Sibling:
						return element.ElementsBeforeSelf().Any(this._prev);
				}
				// A combinator value outside the handled cases never matches.
				return false;
			}

			/// <summary>
			/// コンビネーターを現在のセレクタの文字列表現と結びします。存在しない場合、コンビネーターは none.set です。
			/// </summary>
			/// <param name="typeName">要素型名。</param>
			/// <param name="combinator">指定した現在のコンビネーター。</param>
			/// <param name="option">指定した要素条件。</param>
			/// <returns>先行するセレクタにコンビネーターとセレクタを結びした新規セレクタ。</returns>
			internal SSimple Combine(EName typeName, SCombinator combinator, SOption option = null) {
				// The new compound takes this one as its predecessor.
				return new SSimple(typeName, this, combinator, option);
			}

			/// <summary>
			/// このセレクタと新しい詳細条件のみが異なるセレクタを作成します。
			/// </summary>
			/// <param name="option">新しい条件。</param>
			internal SSimple ReplaceOption(SOption option) {
				// Only the conditions change; name, predecessor and combinator are kept.
				return new SSimple(this._name, this._prev, this._combinator, option);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				// Prints the predecessor first, then the combinator text picked by the enum's
				// integer value clamped to the last entry, then the type name; "*" is written only
				// when both the name and the conditions are absent. Example: a compound with no
				// name and a class condition x prints ".x".
				return string.Concat(Prev, cmbnStr[Math.Min((int)this._combinator, cmbnStr.Length - 1)], this._name ?? (EName)((this._option == null) ? "*" : ""), this._option);
			}
		}
	}
}
