/*
 * Records where parsed fragments sit in the source text and models HTML attributes as typed values
 * that keep their raw text. HParseInfo turns a character index into a line and column by scanning
 * an array of line-feed offsets. Each HAttribute is a node in a doubly linked list whose ends are
 * held by its Parent in _firstAtr and _lastAtr, and Remove unlinks it. The Create overloads map an
 * HAttributeType to a closed HAttribute<T>, which pairs the text with a value through a
 * ValueParser<T> whose ToText and FromText delegates convert between them. Typed reads go through
 * GetValue, TryGetValue and the explicit operators, which yield default or null when the stored T
 * differs from the requested one.
 */
using System;
using System.Linq;

namespace Zenvatro.Html
{
    /// <summary>
    /// 解析したHTML文書の構文の情報を保持します。
    /// </summary>
    public class HParseInfo
    {
        /// <summary>
        /// コンストラクタ。解析に失敗した場合に使用します。
        /// </summary>
        /// <param name="index">解析に失敗したインデックス</param>
        /// <param name="line">解析に失敗した行</param>
        /// <param name="position">解析に失敗した位置</param>
        /// <param name="type">要素のタイプであるBlockType</param>
        internal HParseInfo(int index, int line, int position, BlockType type)
        {
            // This constructor never assigns _length, so Length stays 0 for the failure records it
            // builds.
            _index = index;
            _line = line;
            _position = position;
            _type = type;
        }

        /// <summary>
        /// Line and position are derived here rather than passed in. The scan counts the leading
        /// entries of lfPlace that lie below index, which equals the line number when lfPlace holds
        /// line-feed offsets in ascending order.
        /// </summary>
        internal HParseInfo(int[] lfPlace, int index, int length, BlockType type)
        {
            _type = type;
            _index = index;
            _length = length;
            _line = 0;
            while (_line < lfPlace.Length && lfPlace[_line] < _index)
                _line++;
            // On line 0 the position is the raw index. On later lines it is measured from the
            // character after the preceding line feed. For example, with lfPlace {4, 9} and index
            // 7, the line is 1 and the position is 7 - 4 - 1 = 2.
            _position = _line == 0 ? _index : _index - lfPlace[_line - 1] - 1;
        }

        /// <summary>句構文の、文字列での位置を取得します。</summary>
        public int Index { get { return _index; } }
        /// <summary>句構文の、文字列での行番号を取得します。</summary>
        public int Line { get { return _line; } }
        /// <summary>句構文の行での位置を取得します。</summary>
        public int Position { get { return _position; } }
        /// <summary>句構文の長さを取得します。
        /// タグにおいては要素全体ないし開始タグの長さ、特殊ブロックにおいてはタグの内容の長さ、
        /// 文字列においては文字数を取得します。</summary>
        public int Length { get { return _length; } }
        /// <summary>句構文の種類を取得します。</summary>
        public BlockType Type { get { return _type; } }

        /// <summary>解析に失敗した場合を除くインデックスを保持します。</summary>
        private readonly int _index;
        /// <summary>解析に失敗した場合を除く行番号を保持します。</summary>
        private readonly int _line;
        /// <summary>解析に失敗した場合を除く行位置を保持します。</summary>
        private readonly int _position;
        /// <summary>解析に失敗した場合を除く長さを保持します。</summary>
        private readonly int _length;
        /// <summary>構文の種類を保持します。</summary>
        internal BlockType _type;
    }

    /// <summary>
    /// HTMLドキュメントの属性を表すクラスです。
    /// </summary>
    public abstract class HAttribute : HObject, ICloneable
    {
        /// <summary>
        /// The derived constructors assign _atrType again after this runs. The node kind passed to
        /// the base is always Attribute.
        /// </summary>
        internal HAttribute(AName name, HAttributeType type)
            : base(HNodeType.Attribute)
        {
            _name = name;
            _atrType = type;
        }

        /// <summary>
        /// Unlinks this attribute from its Parent's list in constant time by rewiring its two
        /// neighbours. It throws when there is no parent, so an attribute that is already detached
        /// cannot be removed twice.
        /// </summary>
        public sealed override void Remove()
        {
            if (_parent == null)
                throw new InvalidOperationException("親要素がnullであるため、" +
                "ノードを削除できません。");
            // With A, B and C linked in order, removing B sets A's next link to C, and C's
            // previous link to A in the branch below. Only when B is the head or the tail does the
            // Parent's _firstAtr or _lastAtr change instead.
            if (_prevAtr == null)
                Parent._firstAtr = _nextAtr;
            else
                _prevAtr._nextAtr = _nextAtr;
            if (_nextAtr == null)
                Parent._lastAtr = _prevAtr;
            else
                _nextAtr._prevAtr = _prevAtr;

            // The parent is cleared only after the relinking, because the steps above reach the
            // list ends through Parent.
            _parent = null;
        }

        /// <summary>
        /// As returns null when the runtime type is a different closed HAttribute, while Cast
        /// throws an InvalidCastException in that case.
        /// </summary>
        public HAttribute<T> As<T>() { return this as HAttribute<T>; }
        public HAttribute<T> Cast<T>() { return (HAttribute<T>)this; }
        /// <summary>
        /// An attribute of type None prints only its name, as in checked. Every other type prints
        /// name="text" from the stored text, not from the parsed value.
        /// </summary>
        public override string ToString()
        {
            return _atrType == HAttributeType.None
                ? _name.ToString()
                : string.Format("{0}=\"{1}\"", _name, _text);
        }

        /// <summary>
        /// In XHTML output the name="text" form is always used. For an attribute built by
        /// Create(AName), whose text is its own name, the result is checked="checked" rather than
        /// the bare checked.
        /// </summary>
        public string ToString(HSaveOptions options)
        {
            return options.FormatType == SaveFormat.XhtmlFormat
                || _atrType != HAttributeType.None
                ? string.Format("{0}=\"{1}\"", _name, _text)
                : _name.ToString();
        }

        /// <summary>
        /// Chooses the CLR value type from the attribute type and parses text with the matching
        /// parser. Any type not listed, None included, falls to the default branch and becomes an
        /// object-valued attribute of type Unknown.
        /// </summary>
        public static HAttribute Create(AName name, string text, HAttributeType type)
        {
            switch (type)
            {
                #region 型の一覧
                case HAttributeType.Character:
                    return Create<char>(name, text, type);
                case HAttributeType.ClassList:
                    return Create<string[]>(name, text, type);
                case HAttributeType.IdRefs:
                    return Create<IdName[]>(name, text, type);
                case HAttributeType.MultiLengths:
                    return Create<HMultiLength[]>(name, text, type);
                case HAttributeType.Numbers:
                    return Create<int[]>(name, text, type);

                // These five types share string storage, but the original type is still stored on
                // the attribute and handed to the parser lookup.
                case HAttributeType.Text:
                case HAttributeType.Uri:
                case HAttributeType.MimeType:
                case HAttributeType.Script:
                case HAttributeType.StyleSheet:
                    return Create<string>(name, text, type);

                // Color uses System.Drawing.Color, and DateTime is held as DateTimeOffset so the
                // parsed value keeps its offset.
                case HAttributeType.Color:
                    return Create<System.Drawing.Color>(name, text, type);
                case HAttributeType.DateTime:
                    return Create<DateTimeOffset>(name, text, type);
                case HAttributeType.IdName:
                    return Create<IdName>(name, text, type);
                case HAttributeType.Number:
                    return Create<int>(name, text, type);

                // The remaining types map one-to-one onto their own H-prefixed value types.
                case HAttributeType.Align:
                    return Create<HAlign>(name, text, type);
                case HAttributeType.Clear:
                    return Create<HClear>(name, text, type);
                case HAttributeType.Dir:
                    return Create<HDir>(name, text, type);
                case HAttributeType.Frame:
                    return Create<HFrame>(name, text, type);
                case HAttributeType.InputType:
                    return Create<HInputType>(name, text, type);
                case HAttributeType.LanguageCodes:
                    return Create<HLanguage>(name, text, type);
                case HAttributeType.Length:
                    return Create<HLength>(name, text, type);
                case HAttributeType.LinkType:
                    return Create<HLinkType>(name, text, type);
                case HAttributeType.ListType:
                    return Create<HListType>(name, text, type);
                case HAttributeType.MediaDesc:
                    return Create<HMediaDesc>(name, text, type);
                case HAttributeType.Method:
                    return Create<HMethod>(name, text, type);
                case HAttributeType.MultiLength:
                    return Create<HMultiLength>(name, text, type);
                case HAttributeType.Rules:
                    return Create<HRules>(name, text, type);
                case HAttributeType.Scope:
                    return Create<HScope>(name, text, type);
                case HAttributeType.Scrolling:
                    return Create<HScrolling>(name, text, type);
                case HAttributeType.Shape:
                    return Create<HShape>(name, text, type);
                case HAttributeType.ValueType:
                    return Create<HValueType>(name, text, type);
                #endregion
                // The incoming type is replaced by Unknown here, so Type on the result never
                // reports the value that was passed in.
                default:
                    return Create<object>(name, text, HAttributeType.Unknown);
            }
        }

        /// <summary>
        /// Builds an attribute from a ready value instead of text. The attribute type comes from
        /// GetLinkedType&lt;T&gt;, and the text is produced by the converter's ToText inside the
        /// constructor. A T without a registered parser raises an ArgumentException whose parameter
        /// name is "T".
        /// </summary>
        public static HAttribute<T> Create<T>(AName name, T value)
        {
            var converter = ValueParser.Get<T>();
            if (converter == null) throw new ArgumentException(
                "型'" + typeof(T).Name + "'は、HAttributeに" +
                "格納できる型に定義されていません。", "T");

            return new HAttribute<T>(name, ValueParser.GetLinkedType<T>(), value,
                converter);
        }

        /// <summary>
        /// Creates a valueless attribute such as a bare flag. Its text is set to the name itself,
        /// which is what the XHTML form of ToString writes as the value.
        /// </summary>
        public static HAttribute Create(AName name)
        {
            return new HAttribute<object>(name, name.ToString(),
                HAttributeType.None, ValueParser.Get<object>());
        }

        /// <summary>属性を生成します。typeがUnknownの場合は新規にタイプを作ります。</summary>
        private static HAttribute<T> Create<T>(AName name, string text, HAttributeType type)
        {
            // Unlike the public overloads, the type is passed to ValueParser.Get, so parser
            // selection can depend on it and not only on T.
            return new HAttribute<T>(name, text, type, ValueParser.Get<T>(type));
        }

        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator IdName(HAttribute arg) { return arg.GetValue<IdName>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator IdName[](HAttribute arg) { return arg.GetValue<IdName[]>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator string(HAttribute arg) { return arg.Text; }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator int(HAttribute arg) { return arg.GetValue<int>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator int[](HAttribute arg) { return arg.GetValue<int[]>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator DateTimeOffset(HAttribute arg) { return arg.GetValue<DateTimeOffset>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator char(HAttribute arg) { return arg.GetValue<char>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator string[](HAttribute arg) { return arg.GetValue<string[]>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator System.Drawing.Color(HAttribute arg) { return arg.GetValue<System.Drawing.Color>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。失敗した場合はnullを返します。</summary>
        public static explicit operator int?(HAttribute arg) { int result; return arg.TryGetValue(out result) ? (int?)result : null; }
        /// <summary>指定されたオブジェクトから、値を取得します。失敗した場合はnullを返します。</summary>
        public static explicit operator DateTimeOffset?(HAttribute arg) { DateTimeOffset result; return arg.TryGetValue(out result) ? (DateTimeOffset?)result : null; }
        /// <summary>指定されたオブジェクトから、値を取得します。失敗した場合はnullを返します。</summary>
        public static explicit operator char?(HAttribute arg) { char result; return arg.TryGetValue(out result) ? (char?)result : null; }
        /// <summary>指定されたオブジェクトから、値を取得します。失敗した場合はnullを返します。</summary>
        public static explicit operator System.Drawing.Color?(HAttribute arg) { System.Drawing.Color result; return arg.TryGetValue(out result) ? (System.Drawing.Color?)result : null; }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HLength(HAttribute arg) { return arg.GetValue<HLength>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HMultiLength(HAttribute arg) { return arg.GetValue<HMultiLength>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HMultiLength[](HAttribute arg) { return arg.GetValue<HMultiLength[]>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HLanguage(HAttribute arg) { return arg.GetValue<HLanguage>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HLinkType(HAttribute arg) { return arg.GetValue<HLinkType>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HMediaDesc(HAttribute arg) { return arg.GetValue<HMediaDesc>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HAlign(HAttribute arg) { return arg.GetValue<HAlign>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HClear(HAttribute arg) { return arg.GetValue<HClear>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HFrame(HAttribute arg) { return arg.GetValue<HFrame>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HRules(HAttribute arg) { return arg.GetValue<HRules>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HScrolling(HAttribute arg) { return arg.GetValue<HScrolling>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HScope(HAttribute arg) { return arg.GetValue<HScope>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HDir(HAttribute arg) { return arg.GetValue<HDir>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HShape(HAttribute arg) { return arg.GetValue<HShape>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HInputType(HAttribute arg) { return arg.GetValue<HInputType>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HMethod(HAttribute arg) { return arg.GetValue<HMethod>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HValueType(HAttribute arg) { return arg.GetValue<HValueType>(); }
        /// <summary>指定されたオブジェクトから、値を取得します。正式にはnullが返る事はありません。</summary>
        public static explicit operator HListType(HAttribute arg) { return arg.GetValue<HListType>(); }

        /// <summary>
        /// Called by the Text setter after the raw text is stored, so implementations only need to
        /// parse the string into a value.
        /// </summary>
        protected abstract void Setter(string str);
        protected abstract object ValueAsObject { get; }
        public abstract HAttribute Clone();

        /// <summary>
        /// The untyped ICloneable entry point forwards to the abstract Clone, so both paths produce
        /// the same copy.
        /// </summary>
        object ICloneable.Clone() { return Clone(); }

        #region メンバ
        /// <summary>前の属性オブジェクトを取得します。</summary>
        public HAttribute Prev { get { return _prevAtr; } }
        /// <summary>次の属性オブジェクトを取得します。</summary>
        public HAttribute Next { get { return _nextAtr; } }
        /// <summary>属性の型を取得します。</summary>
        public HAttributeType Type { get { return _atrType; } }
        /// <summary>属性の値をテキストで取得／設定します。</summary>
        public string Text
        {
            // Returns the stored text even when it failed to parse.
            get { return _text; }
            set
            {
                // The text is stored before parsing, so it is kept even when Setter leaves
                // HasValue false.
                _text = value;
                Setter(value);
            }
        }
        /// <summary>属性に値があるかどうかを示す値を取得します。</summary>
        public bool HasValue { get { return _hasValue; } }
        /// <summary>属性の値をオブジェクトとして取得します。</summary>
        public object Value { get { return ValueAsObject; } }
        /// <summary>属性のオブジェクトを取得します。</summary>
        public T GetValue<T>()
        {
            // A mismatched T yields default(T) rather than an exception. For example,
            // GetValue<int> on an HAttribute<string> returns 0. HasValue is not checked, so a
            // failed parse still returns whatever value is stored.
            return this is HAttribute<T> ? ((HAttribute<T>)this).Value : default(T);
        }
        /// <summary>属性のオブジェクトを取得します。</summary>
        public bool TryGetValue<T>(out T result)
        {
            // Fails, with result set to default, both when the text did not parse and when the
            // runtime T differs. The nullable conversion operators rely on this to return null.
            if (!_hasValue || !(this is HAttribute<T>)) { result = default(T); return false; }
            result = ((HAttribute<T>)this).Value;
            return true;
        }
        #endregion

        #region parse values
        /// <summary>属性の名前を保持します。</summary>
        internal AName _name;
        /// <summary>次の属性オブジェクトを保持します。</summary>
        internal HAttribute _nextAtr;
        /// <summary>前の属性オブジェクトを保持します。</summary>
        internal HAttribute _prevAtr;
        /// <summary>属性の値の型を保持します。</summary>
        internal HAttributeType _atrType;
        /// <summary>属性の値を保持します。</summary>
        internal string _text;
        /// <summary>属性に値があるかどうかを保持します。</summary>
        internal bool _hasValue;
        #endregion
    }
    /// <summary>
    /// HTMLドキュメントの属性を表すクラスです。
    /// </summary>
    /// <typeparam name="T">解釈した属性の値の型。</typeparam>
    public sealed class HAttribute<T> : HAttribute
    {
        /// <summary>
        /// Builds the attribute from a value, so the text is derived through ToText and HasValue is
        /// always true.
        /// </summary>
        internal HAttribute(AName name, HAttributeType type, T value, ValueParser<T> converter)
            : base(name, type)
        {
            _atrType = type;
            _value = value;
            _parser = converter;
            _text = _parser.ToText(value);
            _hasValue = true;
        }
        /// <summary>
        /// Builds the attribute from text. _value is filled through FromText's out parameter, so
        /// after a failed parse it holds whatever the parser wrote, and HasValue records the
        /// failure.
        /// </summary>
        internal HAttribute(AName name, string text, HAttributeType type, ValueParser<T> converter)
            : base(name, type)
        {
            _atrType = type;
            _parser = converter;
            _text = text;
            _hasValue = _parser.FromText(_text, out _value);
        }
        /// <summary>
        /// 複製時に使用するコンストラクタ。
        /// </summary>
        private HAttribute(HAttribute<T> original) : base(original._name, original._atrType) 
        {
            // The copy takes the name, type, parser, text, flag and value of the original. Its
            // list links start null because the base constructor sets only the name and type, so
            // the clone is not part of any list.
            _atrType = original._atrType;
            _parser = original._parser;
            _text = original._text;
            _hasValue = original._hasValue;
            _value = original._value;
        }

        /// <summary>属性の値を取得／設定します。</summary>
        public T Value
        {
            // Returns the parsed value as it stands, even when HasValue is false.
            get { return _value; }
            // Assigning a value rewrites the text through ToText, which keeps Text and Value in
            // step in this direction, and the attribute then has a value.
            set { _value = value; _text = _parser.ToText(value); _hasValue = true; }
        }
        /// <summary>
        /// 指定された文字列を新しい値に解釈して格納します。
        /// </summary>
        /// <param name="str">属性の値を保持する文字列。</param>
        protected override void Setter(string str)
        {
            // Re-parses on every Text assignment. A failed parse turns HasValue false rather than
            // keeping the previous value.
            _hasValue = _parser.FromText(str, out _value);
        }

        /// <summary>
        /// Exposes the value as object, boxing value types, so the untyped Value property works
        /// without knowing T.
        /// </summary>
        protected override object ValueAsObject
        {
            get { return _value; }
        }

        /// <summary>
        /// 属性のクローンを作成し返します。
        /// </summary>
        /// <returns>属性のディープコピー。</returns>
        public override HAttribute Clone()
        {
            // Goes through the private copy constructor, so parser and value are carried over
            // without parsing the text again.
            return new HAttribute<T>(this);
        }

        // EditorBrowsable属性を設定して、ただのメソッドを隠す
        [System.Obsolete("HtmlAttribute<T>.GetValue<T>を使用する意味はありません。" +
            "Valueプロパティを使用して下さい。", false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new TValue GetValue<TValue>() { return base.GetValue<TValue>(); }

        /// <summary>
        /// Hidden overloads forward to the base members. On an HAttribute&lt;T&gt; they only
        /// succeed when TValue equals T, which is why they are marked obsolete.
        /// </summary>
        [System.Obsolete("HtmlAttribute<T>.TryGetValue<T>を使用する意味はありません。" +
            "Valueプロパティを使用して下さい。", false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new bool TryGetValue<TValue>(out TValue result) { return base.TryGetValue(out result); }

        /// <summary>
        /// The base As returns null for any TValue other than T, and the base Cast throws for it.
        /// </summary>
        [System.Obsolete("HtmlAttribute<T>.As<T>メソッドで別の型に変換できる訳ではありません。" +
            "使用しないで下さい。", false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new HAttribute<TValue> As<TValue>() { return base.As<TValue>(); }

        [System.Obsolete("HtmlAttribute<T>.Cast<T>メソッドで別の型に変換できる訳ではありません。" +
            "使用しないで下さい。", false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new HAttribute<TValue> Cast<TValue>() { return base.Cast<TValue>(); }

        /// <summary>
        /// Only FromText or the Value setter writes this field, and each Text assignment triggers
        /// FromText.
        /// </summary>
        private T _value;
        /// <summary>
        /// Taken from the creating constructor or the original being cloned, and never replaced
        /// afterwards.
        /// </summary>
        private ValueParser<T> _parser;
    }

    /// <summary>HTMLの文字列から値を抽出できるデータ型の解釈法を定義します。</summary>
    /// <typeparam name="T">定義する型。</typeparam>
    public class ValueParser<T>
    {
        /// <summary>型の値から文字列を作成するためのデリゲートです。</summary>
        public delegate string Stringizer(T input);
        /// <summary>文字列から型の値を抽出するためのデリゲートです。</summary>
        public delegate bool TryParser(string input, out T result);
        /// <summary>型の値から文字列を作成するためのデリゲートを保持します。</summary>
        public readonly Stringizer ToText;
        /// <summary>文字列から型の値を抽出するためのデリゲートを保持します。</summary>
        public readonly TryParser FromText;

        /// <summary>解釈の定義を初期化します。</summary>
        public ValueParser(Stringizer toText, TryParser fromText)
        {
            // Both delegates are readonly, so a parser's conversions are fixed once it is built.
            // HAttribute<T> calls ToText to derive text from a value and FromText to derive a
            // value from text.
            ToText = toText;
            FromText = fromText;
        }
    }
}
