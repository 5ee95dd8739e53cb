/*
 * Describes HTML element names as shared instances, each holding category flags, a rule for
 * whether its end tag may be left out, and a checker for what it may contain. Every instance adds
 * itself to nameList as it is built. The static table therefore fills the lookup, and the string
 * conversion returns the registered instance for the lowercased name, or builds and registers a
 * new one that reports itself as unknown. Checking starts by calling an element name's checkStruct
 * on an element. Each checker walks that element's direct children and appends CheckResult entries
 * to one shared list, and most also call each child's own checkStruct, so the check descends
 * through the tree.
 */
using System;
using System.Collections.Generic;

namespace Zenvatro.Html
{
	/// <summary>
	/// The constructors carry no access modifier and so are private, which means every instance
	/// comes either from the table below or from the string conversion.
	/// </summary>
	public sealed class EName 
		: NameObject<EName>, IEquatable<EName>
	{
		#region special

		/// <summary>
		/// Built only so that it registers itself, so that looking up "?xml" returns an entry
		/// flagged Empty whose children go unchecked, rather than a new unknown name.
		/// </summary>
		static readonly EName XmlDeclaration = new EName( "?xml"
			, HElementFlags.Empty, False, None );

		#endregion

		/// <summary>
		/// Each entry gives the name, its category flags, the end-tag predicate and the content
		/// checker, and constructing it registers it. OptionalEnd entries pass True, so their end
		/// tag may always be omitted, except p. For p, the lambda takes the following node as an
		/// HElement and asks whether it carries the Block flag, with NullOr deciding the result
		/// when that node is absent or not an element.
		/// </summary>
		public static readonly EName
			A = new EName( "a", HElementFlags.Inline, False, CheckInline )
			, Abbr = new EName( "abbr", HElementFlags.Inline, False, CheckInline )
			, Acronym = new EName( "acronym", HElementFlags.Inline, False, CheckInline )
			, Address = new EName( "address", HElementFlags.Block, False, CheckInline )
			, Applet = new EName( "applet", HElementFlags.InlineBlock, False, CheckBlock )
			, Area = new EName( "area", HElementFlags.InBody | HElementFlags.Empty, False, None )
			, B = new EName( "b", HElementFlags.Inline, False, CheckInline )
			, Base = new EName( "base", HElementFlags.InHead | HElementFlags.Empty, False, None )
			, BaseFont = new EName( "basefont", HElementFlags.Inline | HElementFlags.Empty, False, None )
			, Bdo = new EName( "bdo", HElementFlags.Inline, False, CheckInline )
			, Big = new EName( "big", HElementFlags.Inline, False, CheckInline )
			, BlockQuote = new EName( "blockquote", HElementFlags.Block, False, CheckOnlyBlock )
			, Body = new EName( "body", HElementFlags.None, False, CheckOnlyBlock )
			, Br = new EName( "br", HElementFlags.Inline | HElementFlags.Empty, False, None )
			, Button = new EName( "button", HElementFlags.InlineBlock, False, CheckBlock )
			, Caption = new EName( "caption", HElementFlags.InBody, False, CheckInline )
			, Center = new EName( "center", HElementFlags.Block, False, CheckBlock )
			, Cite = new EName( "cite", HElementFlags.Inline, False, CheckInline )
			, Code = new EName( "code", HElementFlags.Inline, False, CheckInline )
			, Col = new EName( "col", HElementFlags.InBody | HElementFlags.Empty, False, None )
			, ColGroup = new EName( "colgroup", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckColGroup )
			, DD = new EName( "dd", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckBlock )
			, Del = new EName( "del", HElementFlags.Inline, False, CheckInline )
			, Dfn = new EName( "dfn", HElementFlags.Inline, False, CheckInline )
			, Dir = new EName( "dir", HElementFlags.Block, False, CheckList )
			, Div = new EName( "div", HElementFlags.Block, False, CheckBlock )
			, DL = new EName( "dl", HElementFlags.Block, False, CheckDfnList )
			, DT = new EName( "dt", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckInline )
			, Em = new EName( "em", HElementFlags.Inline, False, CheckInline )
			, FieldSet = new EName( "fieldset", HElementFlags.Block, False, CheckBlock )
			, Font = new EName( "font", HElementFlags.Inline, False, CheckInline )
			, Form = new EName( "form", HElementFlags.InHead | HElementFlags.Block, False, CheckOnlyBlock )
			, Frame = new EName( "frame", HElementFlags.Empty, False, None )
			, FrameSet = new EName( "frameset", HElementFlags.None, False, CheckFrameSet )
			, H1 = new EName( "h1", HElementFlags.Block, False, CheckInline )
			, H2 = new EName( "h2", HElementFlags.Block, False, CheckInline )
			, H3 = new EName( "h3", HElementFlags.Block, False, CheckInline )
			, H4 = new EName( "h4", HElementFlags.Block, False, CheckInline )
			, H5 = new EName( "h5", HElementFlags.Block, False, CheckInline )
			, H6 = new EName( "h6", HElementFlags.Block, False, CheckInline )
			, Head = new EName( "head", HElementFlags.None, False, CheckHead )
			, Hr = new EName( "hr", HElementFlags.Block | HElementFlags.Empty, False, None )
			, Html = new EName( "html", HElementFlags.None, False, CheckHtml )
			, I = new EName( "i", HElementFlags.Inline, False, CheckInline )
			, IFrame = new EName( "iframe", HElementFlags.InlineBlock, False, CheckBlock )
			, Img = new EName( "img", HElementFlags.Inline | HElementFlags.Empty, False, None )
			, Input = new EName( "input", HElementFlags.Inline | HElementFlags.Empty, False, None )
			, Ins = new EName( "ins", HElementFlags.Inline, False, CheckInline )
			, IsIndex = new EName( "isindex", HElementFlags.Block | HElementFlags.Empty, False, None )
			, Kbd = new EName( "kbd", HElementFlags.Inline, False, CheckInline )
			, Label = new EName( "label", HElementFlags.Inline, False, CheckInline )
			, Legend = new EName( "legend", HElementFlags.InBody, False, CheckInline )
			, LI = new EName( "li", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckBlock )
			, Link = new EName( "link", HElementFlags.InHead | HElementFlags.Empty, False, None )
			, Map = new EName( "map", HElementFlags.Inline, False, CheckMap )
			, Menu = new EName( "menu", HElementFlags.Block, False, CheckList )
			, Meta = new EName( "meta", HElementFlags.InHead | HElementFlags.Empty, False, None )
			, NoFrames = new EName( "noframes", HElementFlags.Block, False, None )
			, NoScript = new EName( "noscript", HElementFlags.Block, False, CheckOnlyBlock )
			, Object = new EName( "object", HElementFlags.InHead | HElementFlags.InlineBlock, False, CheckBlock )
			, OL = new EName( "ol", HElementFlags.Block, False, CheckList )
			, OptGroup = new EName( "optgroup", HElementFlags.InBody, False, CheckOptGroup )
			, Option = new EName( "option", HElementFlags.InBody | HElementFlags.OptionalEnd, True, None )
			, P = new EName( "p", HElementFlags.Block | HElementFlags.OptionalEnd
				, (e) => ( e.Next as HElement ).NullOr( e2 => e2.HasFlag( HElementFlags.Block ) ), CheckInline )
			, Param = new EName( "param", HElementFlags.InBody | HElementFlags.Empty, False, None )
			, Pre = new EName( "pre", HElementFlags.Block, False, CheckInline )
			, Q = new EName( "q", HElementFlags.Inline, False, CheckInline )
			, S = new EName( "s", HElementFlags.Inline, False, CheckInline )
			, Samp = new EName( "samp", HElementFlags.Inline, False, CheckInline )
			, Script = new EName( "script", HElementFlags.InHead | HElementFlags.Inline, False, CheckOnlyText )
			, Select = new EName( "select", HElementFlags.Inline, False, CheckSelect )
			, Small = new EName( "small", HElementFlags.Inline, False, CheckInline )
			, Span = new EName( "span", HElementFlags.Inline, False, CheckInline )
			, Strike = new EName( "strike", HElementFlags.Inline, False, CheckInline )
			, Strong = new EName( "strong", HElementFlags.Inline, False, CheckInline )
			, Style = new EName( "style", HElementFlags.InHead, False, CheckOnlyText )
			, Sub = new EName( "sub", HElementFlags.Inline, False, CheckInline )
			, Sup = new EName( "sup", HElementFlags.Inline, False, CheckInline )
			, Table = new EName( "table", HElementFlags.Block, False, CheckTable )
			, TBody = new EName( "tbody", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckOnlyTR )
			, TD = new EName( "td", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckBlock )
			, TextArea = new EName( "textarea", HElementFlags.Inline, False, CheckOnlyText )
			, TFoot = new EName( "tfoot", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckOnlyTR )
			, TH = new EName( "th", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckBlock )
			, THead = new EName( "thead", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckOnlyTR )
			, Title = new EName( "title", HElementFlags.InHead, False, CheckOnlyText )
			, TR = new EName( "tr", HElementFlags.InBody | HElementFlags.OptionalEnd, True, CheckTR )
			, TT = new EName( "tt", HElementFlags.Inline, False, CheckInline )
			, U = new EName( "u", HElementFlags.Inline, False, CheckInline )
			, UL = new EName( "ul", HElementFlags.Block, False, CheckList )
			, Var = new EName( "var", HElementFlags.Inline, False, CheckInline )
			;

		/// <summary>
		/// Category bits such as Inline, Block, InHead, InBody, Empty and OptionalEnd. The checkers
		/// test these bits to decide whether a child may sit directly in its parent.
		/// </summary>
		internal readonly HElementFlags flags;
		/// <summary>
		/// Given an element, says whether its end tag may be left out.
		/// </summary>
		internal readonly Predicate<HElement> omitEnd;
		/// <summary>
		/// Checks the element's children, adds any CheckResult to the list and, for most checkers,
		/// continues into each child element.
		/// </summary>
		internal readonly Action<HElement, List<CheckResult>> checkStruct;

		#region constructor

		/// <summary>
		/// Used by the string conversion for names not in the table. Inline lets an unknown child
		/// pass the category tests in its parent's checker, False requires its end tag, and Unknown
		/// makes checking it report the element.
		/// </summary>
		EName( string name )
			: base( name )
		{
			// Registering here is what makes a later conversion of the same name return this
			// instance. The conversion reaches this constructor only after TryGetValue has failed,
			// so that path adds each name once.
			nameList.Add( name, this );
			this.flags = HElementFlags.Inline;
			this.omitEnd = False;
			this.checkStruct = Unknown;
		}
		/// <summary>
		/// Same defaults as the one-argument constructor, except that the caller chooses the flags.
		/// </summary>
		EName( string name, HElementFlags flags )
			: base( name )
		{
			nameList.Add( name, this );
			this.flags = flags;
			this.omitEnd = False;
			this.checkStruct = Unknown;
		}
		/// <summary>
		/// The omitEnd and checkStruct arguments are stored as given. The table above always passes
		/// one of the static helpers or a lambda.
		/// </summary>
		EName( string name, HElementFlags flags, Predicate<HElement> omitEnd, Action<HElement, List<CheckResult>> checkStruct )
			: base( name )
		{
			nameList.Add( name, this );
			this.flags = flags;
			this.omitEnd = omitEnd;
			this.checkStruct = checkStruct;
		}

		#endregion

		#region property

		public HElementFlags Flags
		{
			get { return this.flags; }
		}

		#endregion

		#region GetEName

		/// <summary>
		/// Goes through the implicit conversion, so the lookup is case-insensitive and an
		/// unregistered name creates and keeps a new instance. A null name throws
		/// NullReferenceException at ToLowerInvariant.
		/// </summary>
		public static EName Get( string name )
		{
			return name;
		}
		/// <summary>
		/// 名前に対応する要素名を列挙体にして返します。
		/// </summary>
		/// <param name="name">要素名。</param>
		/// <returns>名前に対応する要素名を列挙体。</returns>
		public static implicit operator EName( string name )
		{
			// 始めの時点で小文字に変換する機能もサポートする。
			name = name.ToLowerInvariant();
			// For example, "TD" becomes "td" and returns the static TD entry. "Blink" becomes
			// "blink", is not found and falls through to create a new instance.
			EName field;
			if ( nameList.TryGetValue( name, out field ) )
				return field;
			// The new name is registered by its constructor, so converting "BLINK" later returns
			// this same instance, with Inline flags and the Unknown checker.
			return new EName( name );
		}

		#endregion

		#region IEquatable<EName> メンバ

		/// <summary>
		/// Reference comparison is enough because each lowercased name maps to a single registered
		/// instance.
		/// </summary>
		public bool Equals( EName other )
		{
			return object.ReferenceEquals( this, other );
		}

		#endregion

		#region override for aid

		/// <summary>
		/// Serves as the omitEnd predicate for entries whose end tag may always be left out.
		/// </summary>
		static bool True( HElement e )
		{
			return true;
		}
		/// <summary>
		/// Serves as the omitEnd predicate for entries that need their end tag.
		/// </summary>
		static bool False( HElement e )
		{
			return false;
		}
		/// <summary>
		/// Leaves children unchecked and does not descend. It is used by the Empty entries and also
		/// by noframes and option.
		/// </summary>
		static void None( HElement e, List<CheckResult> result )
		{ }
		/// <summary>
		/// Reports only the element itself. Its children are neither checked nor visited.
		/// </summary>
		static void Unknown( HElement e, List<CheckResult> result )
		{
			result.Add( new CheckResult( e, "未知の要素\"" + e._name.ToString() + "\"が記述されています。" ) );
		}
		/// <summary>
		/// Content checker for applet, button, center, dd, div, fieldset, iframe, li, object, td
		/// and th. Text is accepted, and both inline and block children pass. A child flagged
		/// neither Inline nor Block is reported, and so is a DOCTYPE node.
		/// </summary>
		static void CheckBlock( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				if ( node.NodeType == HNodeType.Element )
				{
					HElement e = (HElement)node;
					if ( !e.HasFlag( HElementFlags.Inline ) && !e.HasFlag( HElementFlags.Block ) )
					{
						// Because && binds tighter than ||, the exemptions are legend directly in
						// fieldset, or param directly in applet or object. These entries carry
						// InBody but neither Inline nor Block.
						if ( target._name == FieldSet && e._name == Legend || e._name == Param && ( target.Name == Applet || target.Name == Object ) )
						{ }
						else
							result.Add( new CheckResult( node,
								target._name + "要素に" + e._name + "要素を直接含めることはできません。"
								) );
					}
					else if ( target._name == Button )
						switch ( e.Name.ToString() )
						{
							// Only direct children of button are compared with this list, and only
							// once they have passed the category test above. A listed element
							// nested deeper is checked by its own parent's checker.
							case "a":
							case "input":
							case "select":
							case "textarea":
							case "label":
							case "button":
								result.Add( new CheckResult( node,
									"button要素に" + e._name + "要素を含めることはできません。"
									) );
								break;
						}
					// The call runs whether or not the child was reported, so problems deeper in
					// the tree are still collected. Results come out in depth-first order.
					e.Name.checkStruct( e, result );
				}
				else if ( node.NodeType == HNodeType.DocumentType )
					result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
		}
		/// <summary>
		/// Content checker for blockquote, body, form and noscript. Block children are expected,
		/// while inline children and text get the softer "not recommended" message.
		/// </summary>
		static void CheckOnlyBlock( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							// The else-if chain gives each child at most one message: a form
							// directly in a form reports only the nesting, and script is exempt
							// from the inline warning.
							if ( target._name == Form && e._name == Form )
								result.Add( new CheckResult( node, "form要素を入れ子にすることはできません。" ) );
							else if ( !e.HasFlag( HElementFlags.Inline ) && !e.HasFlag( HElementFlags.Block ) )
								result.Add( new CheckResult( node,
									target._name + "要素に" + e._name + "要素を直接含めることはできません。"
									) );
							else if ( !e.HasFlag( HElementFlags.Block ) && e._name != Script )
								result.Add( new CheckResult( node,
									target._name + "要素に直接インライン要素を含むことは推奨されません(Strict DTDでは禁止)。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					// Comments are accepted, and node types not listed in this switch pass
					// silently.
					case HNodeType.Comment:
						break;
					// Preformatted text and CDATA count as text here, just like plain text.
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることは推奨されません(Strict DTDでは禁止)。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for the inline entries and also for address, caption, dt, h1 to h6,
		/// legend and pre. Text is accepted.
		/// </summary>
		static void CheckInline( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				if ( node.NodeType == HNodeType.Element )
				{
					HElement e = (HElement)node;
					// A child flagged neither Inline nor Block is refused outright. A child
					// without Inline gets the block message, except p inside address, which gets
					// the milder Strict DTD warning instead.
					if ( !e.HasFlag( HElementFlags.Inline ) && !e.HasFlag( HElementFlags.Block ) )
						result.Add( new CheckResult( node,
							target._name + "要素に" + e._name + "要素を直接含めることはできません。"
							) );
					else if ( !e.HasFlag( HElementFlags.Inline ) )
						if ( target._name == Address && e.Name == P )
							result.Add( new CheckResult( node,
								"address要素にp要素を直接含めることは推奨されません(Strict DTDでは禁止)。"
								) );
						else
							result.Add( new CheckResult( node,
								target._name + "要素にブロック要素を直接含めることはできません。"
								) );
					else
					{
						// Catches a directly inside a, or label directly inside label. The same
						// name nested two levels down is not compared here.
						if ( target._name == e._name && ( e._name == A || e._name == Label ) )
							result.Add( new CheckResult( node,
								target._name + "要素を入れ子にすることはできません。"
								) );
						else if ( target._name == Pre )
							switch ( e.Name.ToString() )
							{
								// These names are refused only when they are direct children of
								// pre and have passed the Inline test above.
								case "sup":
								case "sub":
								case "font":
								case "basefont":
								case "big":
								case "small":
								case "img":
								case "object":
								case "applet":
								case "iframe":
									result.Add( new CheckResult( node,
										"pre要素に" + e._name + "要素を直接含めることはできません。"
										) );
									break;
							}
					}
					// Recursion happens for every child element, including one that was just
					// reported.
					e.Name.checkStruct( e, result );
				}
				else if ( node.NodeType == HNodeType.DocumentType )
					result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
		}
		/// <summary>
		/// Content checker for html: the only element children it allows are head, body and
		/// frameset. Comments are accepted, and text is refused.
		/// </summary>
		static void CheckHtml( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e.Name != Head && e.Name != Body && e.Name != FrameSet )
								result.Add( new CheckResult( node,
									"html要素には、head要素・body要素・frameset要素・コメント以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							"html要素にテキストを直接含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for dir, menu, ol and ul. It accepts li children only, and reports any
		/// direct text.
		/// </summary>
		static void CheckList( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != LI )
								result.Add( new CheckResult( node,
									target._name + "要素にli要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for dl. It accepts dd and dt children in any order or mix.
		/// </summary>
		static void CheckDfnList( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != DD && e._name != DT )
								result.Add( new CheckResult( node,
									target._name + "要素にdd要素・dt要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for map. It accepts only area children, which are Empty and therefore
		/// checked by None.
		/// </summary>
		static void CheckMap( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Area )
								result.Add( new CheckResult( node,
									target._name + "要素にarea要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for select. It accepts option and optgroup children.
		/// </summary>
		static void CheckSelect( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Option && e._name != OptGroup )
								result.Add( new CheckResult( node,
									target._name + "要素にoption要素・optgroup要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for optgroup. It accepts only option children.
		/// </summary>
		static void CheckOptGroup( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Option )
								result.Add( new CheckResult( node,
									target._name + "要素にoption要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for script, style, textarea and title. Every child element is reported
		/// and none is descended into, while text, comments and any other node types pass.
		/// </summary>
		static void CheckOnlyText( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						result.Add( new CheckResult( node,
							target._name + "要素に子要素を含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Checks only which child names are present, not their order or how many times each
		/// appears.
		/// </summary>
		static void CheckTable( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Caption
								&& e._name != Col
								&& e._name != ColGroup
								&& e._name != TBody
								&& e._name != THead
								&& e._name != TFoot
								&& e._name != TR )
								result.Add( new CheckResult( node,
									target._name + "要素にcaption要素・col要素・colgroup要素thead要素・tbody要素・tfoot要素・tr要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker shared by tbody, thead and tfoot. It accepts only tr children.
		/// </summary>
		static void CheckOnlyTR( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != TR )
								result.Add( new CheckResult( node,
									target._name + "要素にtr要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for tr. It accepts th and td children.
		/// </summary>
		static void CheckTR( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != TH && e._name != TD )
								result.Add( new CheckResult( node,
									target._name + "要素にth要素・td要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// Content checker for colgroup. It accepts only col children.
		/// </summary>
		static void CheckColGroup( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Col )
								result.Add( new CheckResult( node,
									target._name + "要素にcol要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// A frameset nested inside a frameset is allowed and is checked again by this same method
		/// through its checkStruct.
		/// </summary>
		static void CheckFrameSet( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Frame
								&& e._name != FrameSet 
								&& e._name != NoFrames )
								result.Add( new CheckResult( node,
									target._name + "要素にframeset要素・frame要素・nofeames要素以外を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							target._name + "要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}
		/// <summary>
		/// The allowed children are listed here by name, so the InHead flag in the table is not
		/// consulted. For instance, form carries InHead but is still reported here.
		/// </summary>
		static void CheckHead( HElement target, List<CheckResult> result )
		{
			foreach ( HNode node in target.Nodes() )
				switch ( node.NodeType )
				{
					case HNodeType.Element:
						{
							HElement e = (HElement)node;
							if ( e._name != Title
								&& e._name != Base
								&& e._name != Script
								&& e._name != Style
								&& e._name != Meta
								&& e._name != Link
								&& e._name != Object
								&& e._name != IsIndex )
								result.Add( new CheckResult( node,
									"head要素に通常の要素を含めることはできません。"
									) );
							e.Name.checkStruct( e, result );
						}
						break;
					case HNodeType.Comment:
						break;
					case HNodeType.Text:
					case HNodeType.PreformattedText:
					case HNodeType.CData:
						result.Add( new CheckResult( node,
							"head要素に直接テキストを含めることはできません。"
							) );
						break;
					case HNodeType.DocumentType:
						result.Add( new CheckResult( node, "DUCTYPE宣言を他の要素内に含めることはできません。" ) );
						break;
				}
		}

		#endregion
	}
}
