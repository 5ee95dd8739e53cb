/*
 * Represents a CSS3 selector as an immutable chain of SSimple compounds plus an optional
 * pseudo-element, and builds it either from lexer tokens or through fluent members. Parsing walks
 * the token array left to right, collecting a type name and a chain of SOption conditions for the
 * compound being read; each combinator token closes that compound into an SSimple linked to the
 * previous one. Matching starts at the last compound, which tests the element and then walks back
 * through its predecessors. Every builder returns a new SSelector with a rebuilt last compound,
 * and the pseudo-element is dropped by every builder except the four pseudo-element properties.
 */
namespace Zenvatro.Css {
	using System;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Zenvatro.Html;

	/// <summary>
	/// CSS3セレクタ インスタンスは不変です。
	/// </summary>
	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 疑似要素を指定する場合。FirstLine、FirstLetter、Before、Afterのみ。
		/// </summary>
		private readonly SPseudoElement _pseudo;
		/// <summary>
		/// 選択親要素。
		/// </summary>
		private readonly SSimple _subject;

		/// <summary>
		/// 疑似要素を指定する場合。FirstLine、FirstLetter、Before、Afterのみ。
		/// </summary>
		public SPseudoElement PseudoElement { get { return this._pseudo; } }
		/// <summary>
		/// 選択親要素。
		/// </summary>
		public SSimple Subject { get { return this._subject; } }
		/// <summary>
		/// ユニバーサルセレクタです。
		/// </summary>
		public static readonly SSelector Universal = new SSelector(SSimple.Universal);

		/// <summary>
		/// 指定した要素型にマッチするセレクタを返します。
		/// </summary>
		/// <param name="typeName">要素型名。</param>
		public SSelector(EName typeName) {
			// A selector for a bare type has one compound with no predecessor, no combinator and
			// no conditions; a null typeName makes it match any element type.
			this._subject = new SSimple(typeName, null, SCombinator.None, null);
			this._pseudo = null;
		}
		/// <summary>
		/// 指定した選択親要素をもつCSS3セレクタを作成します。
		/// </summary>
		/// <param name="subject">選択親要素。</param>
		public SSelector(SSimple subject) {
			// A null subject falls back to the shared universal compound, so every constructor
			// leaves _subject non-null for IsMatch and the builders to dereference.
			this._subject = subject ?? SSimple.Universal;
			this._pseudo = null;
		}
		/// <summary>
		/// 指定した要素および疑似要素をもつCSS3セレクタを作成します。
		/// </summary>
		/// <param name="subject">選択親要素。</param>
		/// <param name="pseudoElement">疑似要素。</param>
		public SSelector(SSimple subject, SPseudoElement pseudoElement) {
			// Same null fallback; the pseudo-element is stored as given and takes no part in
			// IsMatch.
			this._subject = subject ?? SSimple.Universal;
			this._pseudo = pseudoElement;
		}
		/// <summary>
		/// 指定したセレクタを解析したCSS3セレクタを作成します。
		/// </summary>
		/// <param name="text">セレクタ。</param>
		public SSelector(string text) : this(SSelectorLexer.SelectorSplit(text)) { }
		/// <summary>
		/// 指定した字句解析済みのCSS3セレクタを作成します。
		/// </summary>
		/// <param name="str">セレクタ解析済み。</param>
		internal SSelector(string[] str) {
			// attribute holds the conditions of the compound being read, each new SOption wrapping
			// the earlier one as its Prev; name is its type name (null means any type); prev is
			// the chain of compounds already closed; combinator is what will link the current
			// compound to prev.
			SOption attribute = null;
			SSimple prev = null;
			EName name = null;
			SCombinator combinator = SCombinator.None;
			SSimple ss;

			// The loop condition keeps i + 1 inside the array, so every str[i + 1] lookahead below
			// is in range.
			for (int i = 0; i + 1 < str.Length; i++) {
				// Whitespace just before '>', '+' or '~' is ignored so that combinator closes the
				// compound instead; any other whitespace acts as the descendant combinator.
				if (str[i] == " ") {
					if (str[i + 1] != ">" && str[i + 1] != "+" && str[i + 1] != "~") {
						// The compound just read is closed with the combinator that joined it to
						// its own predecessor; the new combinator is then kept for the compound
						// that follows.
						prev = new SSimple(name, prev, combinator, attribute);
						combinator = SCombinator.Descendant;
						name = null;
						attribute = null;
					}
					continue;
				}
				if (str[i] == ">") {
					prev = new SSimple(name, prev, combinator, attribute);
					// Whitespace after the combinator is skipped here, so "div > p" and "div>p"
					// give the same chain.
					if (str[i + 1] == " ") i++;
					combinator = SCombinator.Child;
					name = null;
					attribute = null;
					continue;
				}
				if (str[i] == "+") {
					prev = new SSimple(name, prev, combinator, attribute);
					if (str[i + 1] == " ") i++;
					combinator = SCombinator.Adjacent;
					name = null;
					attribute = null;
					continue;
				}
				if (str[i] == "~") {
					prev = new SSimple(name, prev, combinator, attribute);
					if (str[i + 1] == " ") i++;
					combinator = SCombinator.Sibling;
					name = null;
					attribute = null;
					continue;
				}
				// Class and id tokens carry their prefix character, which Substring(1) removes;
				// the new condition is chained in front of the conditions read earlier.
				if (str[i][0] == '.') {
					attribute = new SClass(attribute, str[i].Substring(1));
					continue;
				}
				if (str[i][0] == '#') {
					attribute = new SId(attribute, (IdName)str[i].Substring(1));
					continue;
				}
				// Attribute tokens come as "[", name, "]" or as "[", name, operator, value, "]"; i
				// is moved onto the closing token and the loop's own i++ steps past it.
				if (str[i] == "[") {
					AName name2 = (AName)str[i + 1];

					// With only "[" and a name left there is no room for a closing token, so the
					// input is rejected.
					if (i + 2 >= str.Length)
						throw new ArgumentException("'['に対応する']'がありません。", "text");
					if (str[i + 2] == "]") {
						attribute = new SAttribute(attribute, name2);
						i += 2;
						continue;
					}
					// The operator form needs four tokens after "["; without them an
					// ArgumentException is thrown.
					if (i + 4 >= str.Length)
						throw new ArgumentException("'['に対応する']'がありません。", "text");
					// Any operator other than the five listed, "=" included, becomes an exact
					// match. Example: "[", "lang", "|=", "en", "]" gives a DashMatch condition on
					// lang with value "en".
					switch (str[i + 2]) {
						case "*=": attribute = new SAttributeValue(attribute, name2, SValueMatch.Contains, str[i + 3]); break;
						case "$=": attribute = new SAttributeValue(attribute, name2, SValueMatch.Ends, str[i + 3]); break;
						case "^=": attribute = new SAttributeValue(attribute, name2, SValueMatch.Begins, str[i + 3]); break;
						case "|=": attribute = new SAttributeValue(attribute, name2, SValueMatch.DashMatch, str[i + 3]); break;
						case "~=": attribute = new SAttributeValue(attribute, name2, SValueMatch.Includes, str[i + 3]); break;
						default: attribute = new SAttributeValue(attribute, name2, SValueMatch.Is, str[i + 3]); break;
					}
					i += 4;
					continue;
				}
				if (str[i][0] == ':') {
					// A token ending in '(' opens a functional pseudo-class: its argument is the
					// next token, and i += 2 together with the loop's i++ moves past the token
					// after it.
					if (str[i][str[i].Length - 1] == '(') {
						if (i + 2 >= str.Length)
							throw new ArgumentException("'('に対応する')'がありません。", "text");
						switch (str[i].ToLower()) {
							case ":nth-child(":
								// Positions are 1-based: an element with two earlier sibling
								// elements is at position 3, and Nth.IsMatch decides whether that
								// position fits the parsed expression.
								attribute = new SFunctionalPseudoClass<Nth>(attribute, "nth-child", Nth.Parse(str[i + 1]), (e, n) => n.IsMatch(e.ElementsBeforeSelf().Count() + 1));
								break;
							case ":nth-last-child(":
								// The -last- forms count following siblings instead, and the
								// -of-type forms count only siblings with the same element name.
								attribute = new SFunctionalPseudoClass<Nth>(attribute, "nth-last-child", Nth.Parse(str[i + 1]), (e, n) => n.IsMatch(e.ElementsAfterSelf().Count() + 1));
								break;
							case ":nth-of-type(":
								attribute = new SFunctionalPseudoClass<Nth>(attribute, "nth-of-type", Nth.Parse(str[i + 1]), (e, n) => n.IsMatch(e.ElementsBeforeSelf(e.Name).Count() + 1));
								break;
							case ":nth-last-of-type(":
								attribute = new SFunctionalPseudoClass<Nth>(attribute, "nth-last-of-type", Nth.Parse(str[i + 1]), (e, n) => n.IsMatch(e.ElementsAfterSelf(e.Name).Count() + 1));
								break;
							case ":not(":
								// The argument is parsed as a whole selector; if it has
								// combinators, only its last compound's type and conditions are
								// kept, so "div > p" is used as "p". The condition holds when that
								// compound does not match.
								ss = new SSelector(str[i + 1])._subject;
								if (ss.Prev != null)
									ss = new SSimple(ss.TypeName, null, SCombinator.None, ss.Option);
								attribute = new SFunctionalPseudoClass<SSimple>(attribute, "not", ss, (e, s) => !s.IsMatch(e));
								break;
							case ":lang(":
								// :lang and unknown functional pseudo-classes get no matcher, so
								// SFunctionalPseudoClass does not filter on them and they show up
								// only in the string form.
								attribute = new SFunctionalPseudoClass<string>(attribute, "lang", str[i + 1]);
								break;
							default:
								// The name is the text between the leading ':' and the trailing
								// '('.
								attribute = new SFunctionalPseudoClass<string>(attribute, str[i].Substring(1, str[i].Length - 2), str[i + 1]);
								break;
						}
						i += 2;
						continue;
					}
					// Names are compared lowercased. The four pseudo-element names set _pseudo
					// instead of adding a condition, so they do not affect matching.
					switch (str[i].ToLower()) {
						case ":root":
							attribute = new SPseudoClass(attribute, "root", e => e.Parent == null);
							break;
						case ":first-child":
							// The structural tests count sibling elements: :first-child holds when
							// no element precedes this one, :last-child when none follows, and the
							// -of-type forms count only same-named siblings.
							attribute = new SPseudoClass(attribute, "first-child", e => e.ElementsBeforeSelf().Count() == 0);
							break;
						case ":last-child":
							attribute = new SPseudoClass(attribute, "last-child", e => e.ElementsAfterSelf().Count() == 0);
							break;
						case ":first-of-type":
							attribute = new SPseudoClass(attribute, "first-of-type", e => e.ElementsBeforeSelf(e.Name).Count() == 0);
							break;
						case ":last-of-type":
							attribute = new SPseudoClass(attribute, "last-of-type", e => e.ElementsAfterSelf(e.Name).Count() == 0);
							break;
						case ":only-child":
							// The parent must have exactly one child element, the element itself;
							// the parent is passed to NullOr rather than dereferenced directly.
							attribute = new SPseudoClass(attribute, "only-child", e => e.Parent.NullOr(p => p.Elements().Count() == 1));
							break;
						case ":only-of-type":
							attribute = new SPseudoClass(attribute, "only-of-type", e => e.Parent.NullOr(p => p.Elements(e.Name).Count() == 1));
							break;
						case ":empty":
							attribute = new SPseudoClass(attribute, "empty", e => e.IsEmpty);
							break;

						case ":before":
							this._pseudo = SPseudoElement.Before;
							break;
						case ":after":
							this._pseudo = SPseudoElement.After;
							break;
						case ":first-line":
							this._pseudo = SPseudoElement.FirstLine;
							break;
						case ":first-letter":
							this._pseudo = SPseudoElement.FirstLetter;
							break;
						default:
							// Any other pseudo-class keeps its lowercased name with no matcher, so
							// it does not restrict matching.
							attribute = new SPseudoClass(attribute, str[i].Substring(1).ToLower());
							break;
					}
					continue;
				}
				// A token of letters and digits only becomes the type name, lowercased; a token
				// that matches no branch, such as "*", is passed over and leaves name null, which
				// matches any type.
				if (Regex.IsMatch(str[i], _firstNameRegex, RegexOptions.Compiled)) {
					name = (EName)str[i].ToLowerInvariant();
					continue;
				}
			}
			// The compound still open after the loop becomes the subject; earlier compounds hang
			// off it through prev, so the chain is read from the right.
			this._subject = new SSimple(name, prev, combinator, attribute);
		}

		/// <summary>
		/// セレクタが要素にマッチするかを判定します。
		/// </summary>
		/// <param name="element">要素。</param>
		/// <returns>要素にマッチするなら true をそうでなければ false を返します。</returns>
		public override bool IsMatch(HElement element) {
			// Matching starts at the rightmost compound, which checks the element itself and then
			// its parent, siblings or ancestors through its chain.
			return this._subject.IsMatch(element);
		}

		/// <summary>
		/// CSSセレクタ形式のオブジェクトの文字列を返します。
		/// </summary>
		/// <returns>文字列。</returns>
		public override string ToString() {
			// A null _pseudo adds nothing, so only selectors with a pseudo-element gain a ":name"
			// suffix.
			return string.Concat(_subject, _pseudo);
		}

		/// <summary>
		/// 指定した要素型名およびセレクタ情報をもつ祖先セレクタを返します。
		/// </summary>
		/// <param name="name">型名。</param>
		public SSelector Descendant(EName name = null) {
			// The current subject becomes prev of a new compound with no conditions; a null name
			// matches any type. Example: a selector for div followed by Child(p) matches a p whose
			// parent matches div.
			return new SSelector(new SSimple(name, this._subject, SCombinator.Descendant, null));
		}
		/// <summary>
		/// 指定した要素型名およびセレクタ情報をもつ親子セレクタを返します。
		/// </summary>
		/// <param name="name">型名。</param>
		public SSelector Child(EName name = null) {
			return new SSelector(new SSimple(name, this._subject, SCombinator.Child, null));
		}
		/// <summary>
		/// 指定した要素型名およびセレクタ情報をもつ隣接セレクタを返します。
		/// </summary>
		/// <param name="name">型名。</param>
		public SSelector Adjacent(EName name = null) {
			// Adjacent tests one earlier sibling against the current subject, while Sibling
			// accepts if any earlier sibling matches it.
			return new SSelector(new SSimple(name, this._subject, SCombinator.Adjacent, null));
		}
		/// <summary>
		/// 指定した要素型名およびセレクタ情報をもつ兄弟セレクタを返します。
		/// </summary>
		/// <param name="name">型名。</param>
		public SSelector Sibling(EName name = null) {
			return new SSelector(new SSimple(name, this._subject, SCombinator.Sibling, null));
		}

		/// <summary>
		/// 指定した属性をもつ属性セレクタを返します。
		/// </summary>
		/// <param name="name">属性名。</param>
		public SSelector this[AName name] {
			// The new condition is built from the subject's current Option, and ReplaceOption
			// swaps only the conditions, keeping name, prev and combinator.
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.Attribute(name))); }
		}
		/// <summary>
		/// 指定した属性および値をもつ属性による値セレクタを返します。
		/// </summary>
		/// <param name="name">属性名。</param>
		/// <param name="value">値。</param>
		/// <param name="matchType">属性値一致処理方法。</param>
		public SSelector this[AName name, string value, SValueMatch matchType] {
			// The value is later compared lowercased on both sides by SAttributeValue.
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.AttributeValue(name, matchType, value))); }
		}

		/// <summary>
		/// クラス属性をもつセレクタを返します。
		/// </summary>
		/// <param name="name">クラス名。</param>
		public SSelector Class(string name) {
			return new SSelector(_subject.ReplaceOption(_subject.Option.Class(name)));
		}
		/// <summary>
		/// I属性をもつセレクタを返します。
		/// </summary>
		/// <param name="id">ID名。</param>
		public SSelector Id(IdName id) {
			return new SSelector(_subject.ReplaceOption(_subject.Option.Id(id)));
		}

		/// <summary>
		/// ルート要素をもつセレクタを返します。
		/// </summary>
		public SSelector Root {
			// These properties use the same tests as the parser's pseudo-class branch, so a
			// selector built fluently and one parsed from text match the same elements.
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("root", e => e.Parent == null))); }
		}
		/// <summary>
		/// 親要素をもち、兄弟要素がない要素セレクタを返します。
		/// </summary>
		public SSelector FirstChild {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("first-child", e => e.ElementsBeforeSelf().Count() == 0))); }
		}
		/// <summary>
		/// 親要素をもち、弟要素がない要素セレクタを返します。
		/// </summary>
		public SSelector LastChild {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("last-child", e => e.ElementsAfterSelf().Count() == 0))); }
		}
		/// <summary>
		/// 兄要素がいない要素セレクタを返します。
		/// </summary>
		public SSelector FirstOfType {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("first-of-type", e => e.ElementsBeforeSelf(e.Name).Count() == 0))); }
		}
		/// <summary>
		/// 弟要素がいない要素セレクタを返します。
		/// </summary>
		public SSelector LastOfType {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("last-of-type", e => e.ElementsAfterSelf(e.Name).Count() == 0))); }
		}
		/// <summary>
		/// 親要素をもち、兄弟要素がない要素セレクタを返します。
		/// </summary>
		public SSelector OnlyChild {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("only-child", e => e.Parent.NullOr(p => p.Elements().Count() == 1)))); }
		}
		/// <summary>
		/// 親要素をもち、兄弟要素がない要素セレクタを返します。
		/// </summary>
		public SSelector OnlyOfType {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("only-of-type", e => e.Parent.NullOr(p => p.Elements(e.Name).Count() == 1)))); }
		}
		/// <summary>
		/// 要素が存在しない要素セレクタを返します。
		/// </summary>
		public SSelector Empty {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("empty", e => e.IsEmpty))); }
		}
		/// <summary>
		/// リンク状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Link {
			// Link through Checked pass a null matcher: they add the pseudo-class name for the
			// string form but supply no test against the element.
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("link", null))); }
		}
		/// <summary>
		/// 訪問済みリンク状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Visited {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("visited", null))); }
		}
		/// <summary>
		/// アクティブ状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Active {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("active", null))); }
		}
		/// <summary>
		/// ホバー状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Hover {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("hover", null))); }
		}
		/// <summary>
		/// フォーカス状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Focus {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("focus", null))); }
		}
		/// <summary>
		/// ターゲット状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Target {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("target", null))); }
		}
		/// <summary>
		/// enabled 状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Enabled {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("enabled", null))); }
		}
		/// <summary>
		/// disabled 状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Disabled {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("disabled", null))); }
		}
		/// <summary>
		/// checked 状態をもつ要素セレクタを返します。
		/// </summary>
		public SSelector Checked {
			get { return new SSelector(_subject.ReplaceOption(_subject.Option.PseudoClass("checked", null))); }
		}
		/// <summary>
		/// 先頭の行を疑似要素としてもつ要素セレクタを返します。
		/// </summary>
		public SSelector FirstLine {
			// The pseudo-element properties keep the subject unchanged and replace any earlier
			// pseudo-element.
			get { return new SSelector(_subject, SPseudoElement.FirstLine); }
		}
		/// <summary>
		/// 先頭の文字を疑似要素としてもつ要素セレクタを返します。
		/// </summary>
		public SSelector FirstLetter {
			get { return new SSelector(_subject, SPseudoElement.FirstLetter); }
		}
		/// <summary>
		/// 直前に検索された要素を疑似要素としてもつ要素セレクタを返します。
		/// </summary>
		public SSelector Before {
			get { return new SSelector(_subject, SPseudoElement.Before); }
		}
		/// <summary>
		/// 直後に検索される要素を疑似要素としてもつ要素セレクタを返します。
		/// </summary>
		public SSelector After {
			get { return new SSelector(_subject, SPseudoElement.After); }
		}

		/// <summary>
		/// 兄要素が指定したパラメータの数と一致する要素を返します。
		/// </summary>
		/// <param name="parameter">パラメータ。</param>
		public SSelector NthChild(Nth parameter) {
			// Same 1-based counting as the parser: an element with no preceding sibling elements
			// is at position 1.
			return new SSelector(_subject.ReplaceOption(_subject.Option.Functional("nth-child", parameter, (e, n) => n.IsMatch(e.ElementsBeforeSelf().Count() + 1))));
		}
		/// <summary>
		/// 弟要素が指定したパラメータの数と一致する要素を返します。
		/// </summary>
		/// <param name="parameter">パラメータ。</param>
		public SSelector NthLastChild(Nth parameter) {
			return new SSelector(_subject.ReplaceOption(_subject.Option.Functional("nth-last-child", parameter, (e, n) => n.IsMatch(e.ElementsAfterSelf().Count() + 1))));
		}
		/// <summary>
		/// 同じ型の兄要素が指定したパラメータの数と一致する要素を返します。
		/// </summary>
		/// <param name="parameter">パラメータ。</param>
		public SSelector NthOfType(Nth parameter) {
			return new SSelector(_subject.ReplaceOption(_subject.Option.Functional("nth-of-type", parameter, (e, n) => n.IsMatch(e.ElementsBeforeSelf(e.Name).Count() + 1))));
		}
		/// <summary>
		/// 同じ型の弟要素が指定したパラメータの数と一致する要素を返します。
		/// </summary>
		/// <param name="parameter">パラメータ。</param>
		public SSelector NthLastOfType(Nth parameter) {
			return new SSelector(_subject.ReplaceOption(_subject.Option.Functional("nth-last-of-type", parameter, (e, n) => n.IsMatch(e.ElementsAfterSelf(e.Name).Count() + 1))));
		}
		/// <summary>
		/// 指定したセレクタで検索された要素以外の要素を返す要素セレクタを返します。
		/// </summary>
		/// <param name="parameter">パラメータ。</param>
		public SSelector Not(SSelector parameter) {
			// As in the parser, a parameter with combinators is cut down to its last compound with
			// no predecessor and the None combinator, so only that compound's type and conditions
			// are negated; the parameter's pseudo-element is ignored.
			SSimple sub = parameter._subject;
			if (sub.Prev != null)
				sub = new SSimple(sub.TypeName, null, SCombinator.None, sub.Option);
			return new SSelector(_subject.ReplaceOption(_subject.Option.Functional("not", sub, (e, s) => !s.IsMatch(e))));
		}

		/// <summary>
		/// はじめの名前チェック用"^[a-zA-Z0-9]+$"。
		/// </summary>
		private static readonly string _firstNameRegex = "^[a-zA-Z0-9]+$";
	}
}
