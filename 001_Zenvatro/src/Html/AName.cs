/*
 * Defines a fixed set of HTML attribute names, each registered under its lowercase name in the
 * shared nameList it inherits from NameObject<AName>. Every entry carries a function that picks
 * the attribute's value type from the element it appears on. Most of these functions ignore the
 * element, but a few, such as cols, height, type and width, switch on it. Lookup from a string
 * lowercases the name and returns the registered instance. An unseen name is registered on the
 * spot, with a type function that always answers HAttributeType.Unknown, so each distinct
 * lowercase name maps to one object and equality can compare references.
 */
using System;
using System.Drawing;

namespace Zenvatro.Html{
	public sealed class AName:NameObject<AName>,IEquatable<AName>{
		/// <summary>
		/// Each entry passes its lowercase name, which becomes its nameList key, and a lambda from
		/// element to attribute type. Because the implicit conversion lowercases its input before
		/// lookup, "ABBR" and "abbr" both resolve to this instance.
		/// </summary>
		public static readonly AName Abbr=new AName("abbr",e=>HAttributeType.Text);
		public static readonly AName Accept=new AName("accept",e=>HAttributeType.Text);
		public static readonly AName AcceptCharSet=new AName("accept-charset",e=>HAttributeType.MimeType);
		public static readonly AName AccessKey=new AName("accesskey",e=>HAttributeType.Character);
		public static readonly AName Action=new AName("action",e=>HAttributeType.Uri);
		public static readonly AName Align=new AName("align",e=>HAttributeType.Align);
		public static readonly AName ALink=new AName("alink",e=>HAttributeType.Color);
		public static readonly AName Alt=new AName("alt",e=>HAttributeType.Text);
		public static readonly AName Archive=new AName("archive",e=>HAttributeType.Uri);
		public static readonly AName Axis=new AName("axis",e=>HAttributeType.Text);
		public static readonly AName BackGround=new AName("background",e=>HAttributeType.Uri);
		public static readonly AName BGColor=new AName("bgcolor",e=>HAttributeType.Color);
		public static readonly AName Border=new AName("border",e=>HAttributeType.Number);
		public static readonly AName CellPadding=new AName("cellpadding",e=>HAttributeType.Length);
		public static readonly AName CellSpacing=new AName("cellspacing",e=>HAttributeType.Length);
		public static readonly AName Char=new AName("char",e=>HAttributeType.Character);
		public static readonly AName CharOff=new AName("charoff",e=>HAttributeType.Length);
		public static readonly AName CharSet=new AName("charset",e=>HAttributeType.Text);
		public static readonly AName Checked=new AName("checked",e=>HAttributeType.None);
		public static readonly AName Cite=new AName("cite",e=>HAttributeType.Uri);
		public static readonly AName Class=new AName("class",e=>HAttributeType.ClassList);
		public static readonly AName ClassID=new AName("classid",e=>HAttributeType.Uri);
		public static readonly AName Clear=new AName("clear",e=>HAttributeType.Clear);
		public static readonly AName Code=new AName("code",e=>HAttributeType.Text);
		public static readonly AName CodeBase=new AName("codebase",e=>HAttributeType.Uri);
		public static readonly AName CodeType=new AName("codetype",e=>HAttributeType.MimeType);
		public static readonly AName Color=new AName("color",e=>HAttributeType.Color);
		/// <summary>
		/// On a FrameSet element cols yields MultiLengths, while on any other element, such as a
		/// text area, it yields Number.
		/// </summary>
		public static readonly AName Cols=new AName("cols",e=>e==EName.FrameSet?HAttributeType.MultiLengths:HAttributeType.Number);
		public static readonly AName ColSpan=new AName("colspan",e=>HAttributeType.Number);
		public static readonly AName Compact=new AName("compact",e=>HAttributeType.None);
		public static readonly AName Content=new AName("content",e=>HAttributeType.IdName);
		public static readonly AName Coords=new AName("coords",e=>HAttributeType.Numbers);
		public static readonly AName Data=new AName("data",e=>HAttributeType.Uri);
		public static readonly AName Datetime=new AName("datetime",e=>HAttributeType.DateTime);
		public static readonly AName Declare=new AName("declare",e=>HAttributeType.None);
		public static readonly AName Defer=new AName("defer",e=>HAttributeType.None);
		public static readonly AName Dir=new AName("dir",e=>HAttributeType.Dir);
		public static readonly AName Disabled=new AName("disabled",e=>HAttributeType.None);
		public static readonly AName EncType=new AName("enctype",e=>HAttributeType.MimeType);
		public static readonly AName Face=new AName("face",e=>HAttributeType.Text);
		public static readonly AName For=new AName("for",e=>HAttributeType.IdName);
		public static readonly AName Frame=new AName("frame",e=>HAttributeType.Frame);
		public static readonly AName FrameBorder=new AName("frameborder",e=>HAttributeType.Number);
		public static readonly AName Headers=new AName("headers",e=>HAttributeType.IdRefs);
		/// <summary>
		/// The type depends on the element: on TH or TD, height yields Number, and on any other
		/// element, for example an image, it yields Length.
		/// </summary>
		public static readonly AName Height=new AName("height",e=>e==EName.TH||e==EName.TD?HAttributeType.Number:HAttributeType.Length);
		public static readonly AName HRef=new AName("href",e=>HAttributeType.Uri);
		public static readonly AName HRefLang=new AName("hreflang",e=>HAttributeType.LanguageCodes);
		public static readonly AName HSpace=new AName("hspace",e=>HAttributeType.Length);
		public static readonly AName HttpEquiv=new AName("http-equiv",e=>HAttributeType.IdName);
		public static readonly AName Id=new AName("id",e=>HAttributeType.IdName);
		public static readonly AName IsMap=new AName("ismap",e=>HAttributeType.None);
		public static readonly AName Label=new AName("label",e=>HAttributeType.Text);
		public static readonly AName Lang=new AName("lang",e=>HAttributeType.LanguageCodes);
		public static readonly AName Language=new AName("language",e=>HAttributeType.Text);
		public static readonly AName Link=new AName("link",e=>HAttributeType.Color);
		public static readonly AName LongDesc=new AName("longdesc",e=>HAttributeType.Uri);
		public static readonly AName MarginHeight=new AName("marginheight",e=>HAttributeType.Number);
		public static readonly AName MarginWidth=new AName("marginwidth",e=>HAttributeType.Number);
		public static readonly AName MaxLength=new AName("maxlength",e=>HAttributeType.Number);
		public static readonly AName Media=new AName("media",e=>HAttributeType.MediaDesc);
		public static readonly AName Method=new AName("method",e=>HAttributeType.Method);
		public static readonly AName Multiple=new AName("multiple",e=>HAttributeType.None);
		public static readonly AName Name=new AName("name",e=>HAttributeType.Text);
		public static readonly AName NoHRef=new AName("nohref",e=>HAttributeType.None);
		public static readonly AName NoResize=new AName("noresize",e=>HAttributeType.None);
		public static readonly AName NoShade=new AName("noshade",e=>HAttributeType.None);
		public static readonly AName NoWrap=new AName("nowrap",e=>HAttributeType.None);
		public static readonly AName Object=new AName("object",e=>HAttributeType.Text);
		public static readonly AName OnBlur=new AName("onblur",e=>HAttributeType.Script);
		public static readonly AName OnChange=new AName("onchange",e=>HAttributeType.Script);
		public static readonly AName OnClick=new AName("onclick",e=>HAttributeType.Script);
		public static readonly AName OnDblClick=new AName("ondblclick",e=>HAttributeType.Script);
		public static readonly AName OnFocus=new AName("onfocus",e=>HAttributeType.Script);
		public static readonly AName OnKeyDown=new AName("onkeydown",e=>HAttributeType.Script);
		public static readonly AName OnKeyPress=new AName("onkeypress",e=>HAttributeType.Script);
		public static readonly AName OnKeyUp=new AName("onkeyup",e=>HAttributeType.Script);
		public static readonly AName OnLoad=new AName("onload",e=>HAttributeType.Script);
		public static readonly AName OnMouseDown=new AName("onmousedown",e=>HAttributeType.Script);
		public static readonly AName OnMouseMove=new AName("onmousemove",e=>HAttributeType.Script);
		public static readonly AName OnMouseOut=new AName("onmouseout",e=>HAttributeType.Script);
		public static readonly AName OnMouseOver=new AName("onmouseover",e=>HAttributeType.Script);
		public static readonly AName OnMouseUp=new AName("onmouseup",e=>HAttributeType.Script);
		public static readonly AName OnReset=new AName("onreset",e=>HAttributeType.Script);
		public static readonly AName OnSelect=new AName("onselect",e=>HAttributeType.Script);
		public static readonly AName OnSubmit=new AName("onsubmit",e=>HAttributeType.Script);
		public static readonly AName OnUnload=new AName("onunload",e=>HAttributeType.Script);
		public static readonly AName Profile=new AName("profile",e=>HAttributeType.Uri);
		public static readonly AName Prompt=new AName("prompt",e=>HAttributeType.Text);
		public static readonly AName ReadOnly=new AName("readonly",e=>HAttributeType.None);
		public static readonly AName Rel=new AName("rel",e=>HAttributeType.LinkType);
		public static readonly AName Rev=new AName("rev",e=>HAttributeType.LinkType);
		/// <summary>
		/// Same element rule as Cols: MultiLengths inside a FrameSet and Number everywhere else.
		/// </summary>
		public static readonly AName Rows=new AName("rows",e=>e==EName.FrameSet?HAttributeType.MultiLengths:HAttributeType.Number);
		public static readonly AName RowSpan=new AName("rowspan",e=>HAttributeType.Number);
		public static readonly AName Rules=new AName("rules",e=>HAttributeType.Rules);
		public static readonly AName Scheme=new AName("scheme",e=>HAttributeType.Text);
		public static readonly AName Scope=new AName("scope",e=>HAttributeType.Scope);
		public static readonly AName Scrolling=new AName("scrolling",e=>HAttributeType.Scrolling);
		public static readonly AName Selected=new AName("selected",e=>HAttributeType.None);
		public static readonly AName Shape=new AName("shape",e=>HAttributeType.Shape);
		public static readonly AName Size=new AName("size",e=>HAttributeType.Number);
		public static readonly AName Span=new AName("span",e=>HAttributeType.Number);
		public static readonly AName Src=new AName("src",e=>HAttributeType.Uri);
		public static readonly AName StandBy=new AName("standby",e=>HAttributeType.Text);
		public static readonly AName Start=new AName("start",e=>HAttributeType.Number);
		public static readonly AName Style=new AName("style",e=>HAttributeType.StyleSheet);
		public static readonly AName Summary=new AName("summary",e=>HAttributeType.Text);
		public static readonly AName TabIndex=new AName("tabindex",e=>HAttributeType.Number);
		public static readonly AName Target=new AName("target",e=>HAttributeType.Text);
		public static readonly AName Text=new AName("text",e=>HAttributeType.Color);
		public static readonly AName Title=new AName("title",e=>HAttributeType.Text);
		/// <summary>
		/// The conditions are tested in order: OL, UL or LI give ListType, then Button or Input
		/// give InputType, and every other element falls through to MimeType.
		/// </summary>
		public static readonly AName Type=new AName("type",e=>e==EName.OL||e==EName.UL||e==EName.LI?HAttributeType.ListType:e==EName.Button||e==EName.Input?HAttributeType.InputType:HAttributeType.MimeType);
		public static readonly AName UseMap=new AName("usemap",e=>HAttributeType.Uri);
		public static readonly AName VAlign=new AName("valign",e=>HAttributeType.Align);
		/// <summary>
		/// A number on list items and text on any other element.
		/// </summary>
		public static readonly AName Value=new AName("value",e=>e==EName.LI?HAttributeType.Number:HAttributeType.Text);
		public static readonly AName ValueType=new AName("valuetype",e=>HAttributeType.ValueType);
		public static readonly AName Version=new AName("version",e=>HAttributeType.Text);
		public static readonly AName VLink=new AName("vlink",e=>HAttributeType.Color);
		public static readonly AName VSpace=new AName("vspace",e=>HAttributeType.Length);
		/// <summary>
		/// Three outcomes: TD, TH or Pre give Number, ColGroup or Col give MultiLength, and any
		/// other element gives Length.
		/// </summary>
		public static readonly AName Width=new AName("width",e=>e==EName.TD||e==EName.TH||e==EName.Pre?HAttributeType.Number:e==EName.ColGroup||e==EName.Col?HAttributeType.MultiLength:HAttributeType.Length);

		/// <summary>
		/// Maps the element an attribute sits on to the expected type of its value. Both
		/// constructors set it, so it is never null on an instance they build.
		/// </summary>
		internal readonly Func<EName,HAttributeType> getAttrType;

		/// <summary>
		/// Used only by the implicit conversion for names absent from the table. It registers the
		/// name so later lookups of the same name reuse this object, and it answers Unknown for
		/// every element.
		/// </summary>
		private AName(string name):base(name){
			nameList.Add(name,this);
			this.getAttrType=e=>HAttributeType.Unknown;
		}
		/// <summary>
		/// Registers the instance under its name before storing the type function. Each static
		/// field above therefore becomes findable by string as soon as it is initialized.
		/// </summary>
		private AName(string name,Func<EName,HAttributeType> getAttrType):base(name){
			nameList.Add(name,this);
			this.getAttrType=getAttrType;
		}

		/// <summary>
		/// Delegates to the implicit conversion, so it gets the same lowercasing, lookup and
		/// on-demand registration.
		/// </summary>
		public static AName Get(string name){
			return (AName)name;
		}
		/// <summary>
		/// Lowercases with the invariant culture, so matching does not vary with the current
		/// culture. A null argument fails at ToLowerInvariant before any lookup happens.
		/// </summary>
		public static implicit operator AName(string name){
			name=name.ToLowerInvariant();
			AName hName;
			// A hit returns the shared registered instance. A miss builds a new AName whose
			// constructor adds it to nameList, so the next conversion of the same name takes this
			// branch instead.
			if(nameList.TryGetValue(name,out hName)) return hName;
			else return new AName(name);
		}

		/// <summary>
		/// Reference comparison suffices because the registry keeps one instance per lowercase
		/// name. For example, converting "HREF" and "href" both return the HRef field, so Equals
		/// reports true. A null argument gives false.
		/// </summary>
		public bool Equals(AName other){
			return ReferenceEquals(this,other);
		}
	}
}
