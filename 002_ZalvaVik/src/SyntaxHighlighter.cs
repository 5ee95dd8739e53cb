/*
 * Colors a rich text box using a rule tree read from a file. SyntaxHighlightSource parses UTF-16
 * lines of regexes, @color directives and brace lines into SHSNode_Read builders, and Fix turns
 * them bottom-up into immutable SHSNode objects with Flags bits. SyntaxHighlighter listens to the
 * box's line-edit events: BeginEditLine resets the edited range to black, and EndEditLine calls
 * Highlight. Highlight widens the range through the range setter, by default to the whole text,
 * resets it to black and walks the rules. Each node's Flags picks a handler that colors matches,
 * recurses into inner nodes on matched text, and/or recurses into outer nodes on the gaps, adding
 * start so indexes stay absolute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using Zenvatro.Html;

namespace ZalvaVik
{
	public class SyntaxHighlighter
	{
		/// <summary>
		/// May move start and change length; a length of 0 afterwards means nothing is highlighted.
		/// </summary>
		public delegate void HighlightingRangeSetter(ref int start, ref int length, string text);

		private SyntaxHighlightSource shs;
		private ZenvatroRichTextBox target;
		private HighlightingRangeSetter rangeSetter;
		#region 静的
		/// <summary>
		/// Indexed directly by SHSNode.Flags, sized All+1 so every flag combination has a handler.
		/// </summary>
		private static readonly Action<SyntaxHighlighter, SHSNode, string, int>[] ShSwitch = new Action<SyntaxHighlighter, SHSNode, string, int>[(int)SHSNode_Flags.All + 1];
		static SyntaxHighlighter()
		{
			ShSwitch[(int)SHSNode_Flags.None] = SH_None;
			ShSwitch[(int)SHSNode_Flags.Color] = SH_Color;
			ShSwitch[(int)SHSNode_Flags.Inner] = SH_Inner;
			ShSwitch[(int)SHSNode_Flags.Outer] = SH_Outer;
			ShSwitch[(int)SHSNode_Flags.ColorInner] = SH_ColorInner;
			ShSwitch[(int)SHSNode_Flags.ColorOuter] = SH_ColorOuter;
			ShSwitch[(int)SHSNode_Flags.InnerOuter] = SH_InnerOuter;
			ShSwitch[(int)SHSNode_Flags.All] = SH_All;
		}
		#endregion

		#region 生成
		/// <summary>
		/// Returns null when source is null.
		/// </summary>
		public static SyntaxHighlighter Apply(ZenvatroRichTextBox target, SyntaxHighlightSource source, HighlightingRangeSetter rangeSetter = null)
		{
			if (source == null) return null;
			return new SyntaxHighlighter(target, source, rangeSetter);
		}
		#endregion

		#region 公開
		public void Highlight(int start, int length)
		{
			if (length == 0) return;
			var text = target.Text;
			// Example with the default setter: start 5 and length 3 become 0 and text.Length,
			// unless those three characters are all whitespace.
			rangeSetter(ref start, ref length, text);
			if (length == 0) return;

			target.ZenvatroUpdate(() =>
			{
				target.Select(start, length);
				// Everything is reset to black first, so text that no longer matches loses its old
				// color.
				target.SelectionColor = Color.Black;
				SyntaxHighlight(shs, text.Substring(start, length), start);
			});
		}
		#endregion

		#region プライベート
		private SyntaxHighlighter(ZenvatroRichTextBox target, SyntaxHighlightSource source, HighlightingRangeSetter rangeSetter=null)
		{
			this.target = target;
			this.target.WordWrap = false;
			this.target.BeginEditLine += Target_BeginEditLine;
			this.target.EndEditLine += Target_EndEditLine;
			shs = source;
			// SetAllRange is kept as the default when no range setter is given.
			this.rangeSetter = rangeSetter ?? SetAllRange;
		}

		/// <summary>
		/// Reset the edited range to black before the edit; highlighting is redone when EndEditLine
		/// fires.
		/// </summary>
		void Target_BeginEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e)
		{
			target.ZenvatroUpdate(() =>
			{
				target.Select(e.Start, e.Length);
				target.SelectionColor = Color.Black;
			});
		}

		void Target_EndEditLine(ZenvatroRichTextBox sender, LineEditEventArgs e)
		{
			Highlight(e.Start, e.Length);
		}

		/// <summary>
		/// Nodes are applied in order, so where matches overlap, the later node's color wins.
		/// </summary>
		void SyntaxHighlight(IEnumerable<SHSNode> source, string targetText, int start)
		{
			foreach (var node in source) ShSwitch[node.Flags](this, node, targetText, start);
		}

		static void SH_None(SyntaxHighlighter instance, SHSNode node, string targetText, int start) { }

		/// <summary>サブノードを利用して、ハイライトする</summary>
		static void SH_Inner(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			// Each match is passed on with start+m.Index, so nested rules color absolute positions
			// in the box.
			foreach (Match m in node.Regex.Matches(targetText)) instance.SyntaxHighlight(node.InnerNodes, m.ToString(), start + m.Index);
		}

		/// <summary>サブノードを利用してハイライトされない範囲をハイライトする</summary>
		static void SH_Outer(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			// p is the end of the previous match. Example: for "ab12cd" and \d+, the outer nodes
			// get "ab" at start+0 and "cd" at start+4.
			int p = 0;
			foreach (Match m in node.Regex.Matches(targetText))
			{
				if (m.Index > p) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p, m.Index - p), start + p);
				p = m.Index + m.Length;
			}
			if (p < targetText.Length) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p), start + p);
		}

		/// <summary>サブノードを利用してハイライトされない部分とハイライトにサブノードを利用する</summary>
		static void SH_InnerOuter(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			int p = 0;
			foreach (Match m in node.Regex.Matches(targetText))
			{
				// Inner nodes run on the match and outer nodes on the gap before it, and the tail
				// after the last match is handled after the loop.
				instance.SyntaxHighlight(node.InnerNodes, m.ToString(), start + m.Index);
				if (m.Index > p) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p, m.Index - p), start + p);
				p = m.Index + m.Length;
			}
			if (p < targetText.Length) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p), start + p);
		}

		static void SH_Color(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			foreach (Match m in node.Regex.Matches(targetText)) instance.SetColor(start + m.Index, m.Length, node.Color);
		}

		static void SH_ColorInner(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			foreach (Match m in node.Regex.Matches(targetText))
			{
				// The node's color is set before the inner nodes run, so inner colors override it
				// inside the match.
				instance.SetColor(start + m.Index, m.Length, node.Color);
				instance.SyntaxHighlight(node.InnerNodes, m.ToString(), start + m.Index);
			}
		}

		static void SH_ColorOuter(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			int p = 0;
			foreach (Match m in node.Regex.Matches(targetText))
			{
				instance.SetColor(start + m.Index, m.Length, node.Color);
				if (m.Index > p) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p, m.Index - p), start + p);
				p = m.Index + m.Length;
			}
			if (p < targetText.Length) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p), start + p);
		}

		/// <summary>
		/// Combines coloring, inner recursion on each match and outer recursion on the gaps, in
		/// that order.
		/// </summary>
		static void SH_All(SyntaxHighlighter instance, SHSNode node, string targetText, int start)
		{
			int p = 0;
			foreach (Match m in node.Regex.Matches(targetText))
			{
				instance.SetColor(start + m.Index, m.Length, node.Color);
				instance.SyntaxHighlight(node.InnerNodes, m.ToString(), start + m.Index);
				if (m.Index > p) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p, m.Index - p), start + p);
				p = m.Index + m.Length;
			}
			if (p < targetText.Length) instance.SyntaxHighlight(node.OuterNodes, targetText.Substring(p), start + p);
		}

		void SetColor(int start, int length, Color color)
		{
			target.Select(start, length);
			target.SelectionColor = color;
		}

		/// <summary>
		/// An edit that is only whitespace skips highlighting; otherwise the whole text is
		/// rehighlighted.
		/// </summary>
		static void SetAllRange(ref int start, ref int length, string text)
		{
			if (string.IsNullOrWhiteSpace(text.Substring(start, length))) length = 0;
			else { start = 0; length = text.Length; }
		}
		#endregion
	}

	public class SyntaxHighlightSource : IEnumerable<SHSNode>
	{
		readonly SHSNode[] nodes;

		public IEnumerator<SHSNode> GetEnumerator()
		{
			return nodes.AsEnumerable().GetEnumerator();
		}

		/// <summary>
		/// Reads UTF-16 little-endian lines, skipping blank ones and trimming tabs. A "{" line
		/// opens the last regex's inner list, "!{" its outer list, and "}" returns to the enclosing
		/// list.
		/// </summary>
		private SyntaxHighlightSource(string path)
		{
			var rootSNRs = new List<SHSNode_Read>();
			var stack = new Stack<List<SHSNode_Read>>();
			// A pending color applies only to the next regex line and is then reset to
			// Transparent, whose zero alpha leaves the Color flag unset.
			var color = Color.Black;
			SHSNode_Read current = null;
			var added = rootSNRs;
			foreach (var line in File.ReadLines(path, Encoding.Unicode).Where(str => !string.IsNullOrWhiteSpace(str)).Select(str => str.Trim('\t')))
			{
				// 追加命令
				if (line.StartsWith("@"))
				{
					var value = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (value.Length >= 2) switch (value[0])
						{ case "@color": try { color = ColorTranslator.FromHtml(value[1]); } catch { color = Color.Transparent; } break; }
				}
				// 階層化命令
				else if (line == "!{")
				{
					// The current list is saved so a later "}" returns to it.
					stack.Push(added);
					added = current.OuterNodes;
				}
				else if (line == "{")
				{
					stack.Push(added);
					added = current.InnerNodes;
				}
				else if (line == "}")
				{
					if (stack.Count > 0)
					{
						added = stack.Pop();
						// After "}", current is the last node of the restored list. In "A { B } !{
						// C }", B becomes inner and C outer of A.
						current = added.Last();
					}
				}
				// 正規表現
				else
				{
					try
					{
						// A regex that fails to compile is reported in a message box and skipped;
						// the pending color then carries over to the next regex line.
						current = new SHSNode_Read(line, color);
						added.Add(current);
						color = Color.Transparent;
					}
					catch (Exception ex) { MessageBox.Show("シンタックスハイライト 正規表現エラー:\n" + ex.Message, "μHTMLEditor", MessageBoxButtons.OK, MessageBoxIcon.Error); }
				}
			}
			// Fix recurses into the children, so converting the roots converts the whole tree.
			foreach (var snr in rootSNRs) snr.Fix();
			nodes = rootSNRs.Select(n => n.Fixed).ToArray();
		}

		public static SyntaxHighlightSource FromFile(string path) { return new SyntaxHighlightSource(path); }

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public class SHSNode
	{
		public readonly Regex Regex;
		public readonly Color Color;
		public readonly SHSNode[] InnerNodes;
		public readonly SHSNode[] OuterNodes;
		/// <summary>
		/// Opaque color, inner nodes and outer nodes each set one bit; the combined value is the
		/// index into ShSwitch.
		/// </summary>
		public readonly byte Flags;

		internal SHSNode(SHSNode_Read source)
		{
			Regex = source.Regex;
			Color = source.Color;
			// Children are already fixed at this point, because Fix converts them before calling
			// this constructor.
			InnerNodes = source.InnerNodes.Select(n => n.Fixed).ToArray();
			OuterNodes = source.OuterNodes.Select(n => n.Fixed).ToArray();

			// Flags = 0bxyz
			// z = Color.A != 0
			// y = InnerNodes.Length > 0
			// x = OuterNodes.Length > 0
			Flags = 0;
			if (Color.A != 0) Flags |= (byte)SHSNode_Flags.Color;
			if (InnerNodes.Length > 0) Flags |= (byte)SHSNode_Flags.Inner;
			if (OuterNodes.Length > 0) Flags |= (byte)SHSNode_Flags.Outer;
		}

		public override string ToString() { return Regex.ToString() + " " + ColorTranslator.ToHtml(Color); }
	}

	public class SHSNode_Read
	{
		public Regex Regex;
		public Color Color;
		public List<SHSNode_Read> InnerNodes;
		public List<SHSNode_Read> OuterNodes;
		public SHSNode Fixed;

		public SHSNode_Read(string regexString, Color color)
		{
			// Singleline lets '.' match newlines, so one pattern can span several lines of the
			// box.
			Regex = new Regex(regexString, RegexOptions.Compiled | RegexOptions.Singleline);
			Color = color;
			InnerNodes = new List<SHSNode_Read>();
			OuterNodes = new List<SHSNode_Read>();
		}

		public void Fix()
		{
			// The null check makes Fix run only once per node, even if it is called again.
			if (Fixed == null)
			{
				foreach (var node in InnerNodes) node.Fix();
				foreach (var node in OuterNodes) node.Fix();
				Fixed = new SHSNode(this);
			}
		}

		public override string ToString() { return Regex.ToString() + " " + ColorTranslator.ToHtml(Color); }
	}
}
