/*
 * Turns HTML or XML text into a tree of H-nodes in two passes. First, ParseToBlock cuts the text
 * into text, tag, comment, declaration and CData blocks with their source offsets. Then FromText
 * walks those blocks, keeping a current parent, inserting implied html, head, title and body
 * elements, and closing unclosed p, list and table elements. Nodes built from blocks carry the
 * block's HParseInfo as an annotation, and script and style bodies become single CData blocks. The
 * stream and file entry points read all input first, while GetEncoding and GetEncoding_CSS pick an
 * encoding from a byte order mark, the leading bytes or a declaration, returning null for UTF-8.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Zenvatro.Html
{
    /// <summary>
    /// HTML ファイルだかのパーサークラス
    /// </summary>
    internal static class HParser
    {
        /// <summary>
        /// コメント全体にマッチします。(&lt;!--以外)
        /// </summary>
        private static Regex commentRegex = new Regex("(?<=!--).*?(?=-->)", RegexOptions.Singleline | RegexOptions.Compiled);
        /// <summary>
        /// タグにマッチします。
        /// </summary>
        private static Regex tagRegex = new Regex(@"(?<=<)[/!?a-zA-Z](.|\n)*?(?=>)", RegexOptions.Singleline | RegexOptions.Compiled);
        /// <summary>
        /// script 終了タグにマッチします。
        /// </summary>
        private static Regex ScriptEndRegex = new Regex("</script>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
        /// <summary>
        /// style 終了タグにマッチします。
        /// </summary>
        private static Regex StyleEndRegex = new Regex("</style>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

        /// <summary>
        /// テキストからHContainerにパースします。
        /// </summary>
        /// <param name="root">基点要素</param>
        /// <param name="text">HTMLやXMLのテキスト</param>
        internal static HContainer FromText(HContainer root, string text)
        {
            // nowParent is the node that new nodes are appended to; it starts at the caller's
            // root, moves down on start tags and moves up on end tags or implied closes.
            var nowParent = root;
            // Recomputed after every start and end tag from whether nowParent or any of its
            // ancestors is a pre element.
            var preserveWhiteSpace = false; //テキストの空白を維持するならtrue

            foreach (var item in ParseToBlock(text))
            {
                switch (item.Type)
                {
                    case BlockType.CData:
                        // CData blocks (script and style bodies from ParseToBlock) go straight
                        // into the current parent, with no implied html or body insertion.
                        var cdata = new HCData(item.Text);
                        nowParent.Add(cdata);
                        cdata.AddAnnotation(item.ParseInfo);
                        break;
                    case BlockType.Text:
                        if (preserveWhiteSpace) //空白を維持する場合
                        {
                            // Inside pre the text is kept untrimmed, and since it already sits
                            // under an element, no implied structure is built.
                            var t = new HText(item.Text, true);
                            t.AddAnnotation(item.ParseInfo);
                            nowParent.Add(t);
                            break;
                        }
                        // Only ASCII whitespace is trimmed, and whitespace-only text produces no
                        // node, so indentation between tags never creates implied html or body
                        // elements.
                        var str = item.Text.Trim(' ', '\t', '\n', '\r');
                        if (str == "") break; //Trimで空白になっていたら無視



                        #region body以上

                        //htmlタグまだなら作る
                        if (nowParent as HElement == null)
                        {
                            // Text directly under a non-element parent, such as a document root,
                            // forces an html element; e.g. the input Hello alone gets html here,
                            // then a head with a title and a body from the next branch, and lands
                            // in that body.
                            var g = new HElement(EName.Html);
                            nowParent.Add(g);
                            nowParent = g;
                        }

                        //htmlタグ(⊃nheadand/or(body))にいるなら
                        if ((nowParent as HElement).NullOr(n => n.Name == EName.Html))
                        {
                            //head0個なら追加
                            if (nowParent.Element(EName.Head) == null)
                                root.Root.Add(new HElement(EName.Head, new HElement(EName.Title)));
                            //bodyタグ追加→ここへ
                            var b = new HElement(EName.Body);
                            // The head and body are added through root.Root, while the head check
                            // looks at nowParent.
                            root.Root.Add(b);
                            nowParent = b;
                        }
                            
                        //headタグにいるなら、body追加→ここへ
                        //つまり、テキスト(HTML全体ではない)はbody以下の要素かnまたはinline要素内にある
                        else if ((nowParent as HElement).NullOr(n => n.Name == EName.Head))
                        {
                            // Text reaching the head's level means the head has ended, so a body
                            // is opened and the text goes into it.
                            var b = new HElement(EName.Body);
                            root.Root.Add(b);
                            nowParent = b;
                        }

                        //テキスト追加
                        var txt = new HText(str, false);
                        // The trimmed text is stored with preserve set to false, but its ParseInfo
                        // still spans the untrimmed block.
                        txt.AddAnnotation(item.ParseInfo);
                        nowParent.Add(txt);
                            #endregion
                        break;
                    case BlockType.Comment:
                        // Comments are added wherever they occur, even before html or inside head,
                        // without implied elements.
                        var cmt = new HComment(item.Text);
                        cmt.AddAnnotation(item.ParseInfo);
                        nowParent.Add(cmt);
                        break;
                    case BlockType.SpecialTag:
                        // Declarations such as DOCTYPE become an HDocumentType or an explanatory
                        // HComment; see GetDoctype.
                        nowParent.Add(GetDoctype(item));
                        break;
                    case BlockType.BeginTag:
                        // GetElement builds the element with its attributes and annotation; the
                        // checks below only decide where it is attached.
                        var tag = GetElement(item);
                        // Names starting with '?', such as an XML declaration, skip the implied
                        // html, head and body handling.
                        if (tag.Name.ToString()[0] != '?')
                        {

                            //htmlタグまだなら作る
                            if (nowParent as HElement == null && tag.Name != EName.Html)
                            {
                                // Any first tag other than html under a non-element parent gets an
                                // implied html wrapper.
                                var h = new HElement(EName.Html);
                                nowParent.Add(h);
                                nowParent = h;
                            }

                            #region body以上

                            //pタグ閉じ忘れたときの措置:P内にブロック要素とか
                            if ((nowParent as HElement).NullOr(n => n.Name == EName.P) &&
                                !tag.HasFlag(HElementFlags.Inline))
                            {
                                // A non-inline tag cannot stay inside p, so the p counts as
                                // closed; e.g. <p>a<div> puts the div beside the p, under the p's
                                // parent or under root if it has none. Being first in the chain,
                                // this branch skips the html and head branches for this tag.
                                nowParent = nowParent.Parent ?? root;
                            }


                            //htmlタグ(⊃nheadand/or(body))にいるなら
                            else if ((nowParent as HElement).NullOr(n => n.Name == EName.Html) &&
                                tag.Name != EName.Body && tag.Name != EName.Head)
                            {
                                //head0個なら追加
                                //追加してheadへ or bodyタグ追加→ここへ
                                if (nowParent.Element(EName.Head) == null)
                                {
                                    //headタグ追加→ここへ
                                    var head = new HElement(EName.Head);
                                    // Without a head yet, one is always created: head-only tags
                                    // (InHead flag) move into it, while any other tag gives the
                                    // head an empty title and opens a body.
                                    nowParent.Add(head);
                                    //追加するタグがheadタグ内要素なら
                                    if (tag.HasFlag(HElementFlags.InHead))
                                    {
                                        nowParent = head;
                                    }
                                    else //body追加→ここへ
                                    {
                                        // e.g. <html><div> yields html > head > title, plus html >
                                        // body > div.
                                        head.Add(new HElement(EName.Title));
                                        var b = new HElement(EName.Body);
                                        nowParent.Add(b);
                                        nowParent = b;
                                    }
                                }
                                //headがあるならbodyタグ追加→ここへ
                                else
                                {
                                    // A head already exists, so a non-body tag directly under html
                                    // means body content has started.
                                    var c = new HElement(EName.Body);
                                    nowParent.Add(c);
                                    nowParent = c;
                                }
                            }

                            //headタグにいるなら
                            else if ((nowParent as HElement).NullOr(n => n.Name == EName.Head) && !tag.HasFlag(HElementFlags.InHead))
                            {
                                // A tag not allowed in head ends the head; the new body is added
                                // through root.Root, not as a child of the head.
                                var c = new HElement(EName.Body);
                                root.Root.Add(c);
                                nowParent = c;
                            }
                            #endregion
                        }


                        #region ulかtabよりしたにいる

                        //LI
                        if (tag.Name == EName.LI)
                        {
                            // An li climbs to the nearest ul, ol, dir or menu at or above the
                            // current parent, so <ul><li>a<li>b makes both li elements siblings;
                            // with no such element, nowParent is kept.
                            nowParent = (nowParent as HElement).NullOr(root, par => {
                                return par.AncestorsAndSelf().FirstOrDefault(e => e.Name == EName.UL || e.Name == EName.OL ||
                                    e.Name == EName.Dir || e.Name == EName.Menu) ?? nowParent; });
                        }

                        //DDorDT
                        else if (tag.Name == EName.DT || tag.Name == EName.DD)
                        {
                            // dt and dd likewise attach to the nearest dl, which closes an open dt
                            // or dd.
                            nowParent = (nowParent as HElement).NullOr(root, par => {
                                return par.AncestorsAndSelf().FirstOrDefault(e => e.Name == EName.DL) ?? nowParent; });
                        }

                        //TDorTH
                        else if (tag.Name == EName.TD || tag.Name == EName.TH)
                        {
                            // td and th attach to the nearest tr, so an unclosed cell is closed by
                            // the next one.
                            nowParent = (nowParent as HElement).NullOr(root, par => {
                                return par.AncestorsAndSelf().FirstOrDefault(e => e.Name == EName.TR) ?? nowParent; });
                        }

                        //TR
                        else if (tag.Name == EName.TR)
                        {
                            // tr attaches to the nearest table, thead, tbody or tfoot, closing an
                            // open row together with its cells.
                            nowParent = (nowParent as HElement).NullOr(root, par => {
                                return par.AncestorsAndSelf().FirstOrDefault(e => 
                                    e.Name == EName.Table || e.Name == EName.THead || e.Name == EName.TBody || e.Name == EName.TFoot) ?? nowParent; });
                        }

                        //others
                        else if (tag.Name == EName.ColGroup || tag.Name == EName.THead ||
                            tag.Name == EName.TBody || tag.Name == EName.TFoot)
                        {
                            // colgroup, thead, tbody and tfoot attach to the nearest table,
                            // closing any open row section inside it.
                            nowParent = (nowParent as HElement).NullOr(root, par => {
                                return par.AncestorsAndSelf()
                                .FirstOrDefault(e => e.Name == EName.Table) ?? nowParent; });
                        }

                        #endregion

                        //タグ書いたのと区間の追加
                        nowParent.Add(tag);
                        //import、linkタグ
                        if (!tag.Name.Flags.HasFlag(HElementFlags.Empty))
                            nowParent = tag;
                        //PreserveWhiteSpaceプロパティ設定
                        preserveWhiteSpace = (nowParent as HElement).NullOr(par => par.AncestorsAndSelf().Any(
                            e => e.Name == EName.Pre));
                        // By now the tag has been appended and, unless it has the Empty flag,
                        // entered, so later nodes become its children; preserveWhiteSpace follows
                        // the new parent.
                        break;
                    case BlockType.EndTag:
                        // Trailing spaces, tabs and newlines are removed before the name is
                        // converted to EName.
                        var name = (EName)item.Text.TrimEnd(' ', '\n', '\t');
                        if ((nowParent as HElement).NullOr(n => n.Name == name))
                        {
                            // The end tag's ParseInfo is attached to the element it closes, in
                            // addition to the one from its start tag.
                            nowParent.AddAnnotation(item.ParseInfo);
                            nowParent = nowParent.Parent ?? root;
                        }
                        else
                        {
                            // An end tag that does not match the current parent closes everything
                            // up to the nearest ancestor of that name; e.g. in <div><span>x</div>
                            // the span is closed implicitly and nowParent becomes the div's
                            // parent.
                            var ancestor = nowParent.Ancestors(name).FirstOrDefault();
                            if (ancestor == null)
                            {
                                // An end tag with no open element of that name is kept as a
                                // comment holding its markup (via Block.ToString) and a
                                // start-tag-not-found message; nowParent does not move.
                                nowParent.Add(new HComment(item + "―開始タグが見つかりません。"));
                            }
                            else
                            {
                                ancestor.AddAnnotation(item.ParseInfo);
                                nowParent = ancestor.Parent ?? root;
                            }
                        }
                        // Leaving a pre turns trimming back on, unless another pre is still open
                        // above.
                        preserveWhiteSpace = (nowParent as HElement).NullOr(par => par.AncestorsAndSelf().Any(
                                e => e.Name == EName.Pre));
                        break;
                }
            }

            // The same root object that was passed in is returned, which the HDocument casts in
            // the stream and file readers rely on.
            return root;
        }

        /// <summary>
        /// ブロック型パーサー
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static IEnumerable<Block> ParseToBlock(string text)
        {
            // Holds the offset of every '\n' in the original text; the same array goes to each
            // block's HParseInfo along with that block's start offset.
            var ltarray = Enumerable.Range(0, text.Length).Where(i => text[i] == '\n').ToArray();
            // index is the offset of the first character not yet emitted; matches starting before
            // it lie inside a comment, script or style body already consumed and are skipped.
            int index = 0;
            // Each tag match starts just after '<' and ends just before the first following '>',
            // so m.Index - 1 is the '<' and m.Index + m.Length + 1 is the character after '>'.
            var matches = tagRegex.Matches(text, index);

            if (matches.Cast<Match>().FirstOrDefault() == null)//タグ1つもなかったら
            {
                // Input with no tags becomes a single text block covering all of it.
                yield return new Block(BlockType.Text, text, 0, ltarray);
                yield break;
            }

            foreach (Match m in matches)
            {
                if (m.Index >= index)
                {
                    // Text between the previous tag and this '<' is emitted only when non-empty;
                    // e.g. with index 5 and '<' at 9 (m.Index 10), the text is Substring(5, 4).
                    if (index < m.Index - 1)
                        yield return new Block(BlockType.Text, text.Substring(index, m.Index - index - 1), index, ltarray);
                    string ntext = m.ToString();
                    //コメント or 特殊文字
                    if (ntext[0] == '!')
                    {
                        if (ntext.StartsWith("!--"))
                        {
                            // The comment regex's lookbehind needs '!--', so the body match starts
                            // three characters after m.Index and ends before the first '-->', even
                            // when a '>' occurs inside the comment.
                            var s = commentRegex.Match(text, m.Index);
                            if (s.Success)
                            {
                                // s.Index - 4 is the '<' of '<!--'; index then jumps past '-->',
                                // so tag matches found inside the comment are skipped.
                                yield return new Block(BlockType.Comment, s.ToString(), s.Index - 4, ltarray);
                                index = s.Index + s.Length + 3;
                                continue;
                            }
                            // Without a closing '-->', everything after '<!--' becomes one comment
                            // and parsing stops.
                            yield return new Block(BlockType.Comment, m.Index + 3 >= text.Length ? "" : text.Substring(m.Index + 3), m.Index - 1, ltarray);
                            yield break;
                        }
                        else
                            yield return new Block(BlockType.SpecialTag, ntext, m.Index - 1, ltarray);
                    }
                    //end tag
                    else if (ntext[0] == '/')
                    {
                        // The leading '/' is dropped, so an end block's Text is the name plus
                        // anything else up to '>'.
                        yield return new Block(BlockType.EndTag, ntext.Substring(1), m.Index - 1, ltarray);
                    }
                    //begin tag
                    else
                    {
                        // The start tag block is emitted before its script or style body, so
                        // FromText opens the element first.
                        yield return new Block(BlockType.BeginTag, ntext, m.Index - 1, ltarray);
                        //script要素なら最後までこっち見たくない
                        var lower = ntext.ToLower();
                        // The prefix test runs on the lowercased tag text, and the end tag search
                        // starts right after this tag's '>' and ignores case.
                        if (lower.StartsWith("style"))
                        {
                            var r = StyleEndRegex.Match(text, m.Index + m.Length + 1);
                            if (r.Success)
                            {
                                index = m.Index + m.Length + 1;
                                // The whole body up to '</style>' becomes one CData block; index
                                // is then set to that end tag's '<', so its match passes the
                                // m.Index >= index test and no empty text block comes before it.
                                yield return new Block(BlockType.CData, text.Substring(index, r.Index - index), index, ltarray);
                                index = r.Index;
                                continue;
                            }
                        }
                        else if (lower.StartsWith("script"))
                        {
                            // Script bodies are handled the same way; for both script and style, a
                            // missing end tag falls through and the body is read as ordinary
                            // markup.
                            var r = ScriptEndRegex.Match(text, m.Index + m.Length + 1);
                            if (r.Success)
                            {
                                index = m.Index + m.Length + 1;
                                yield return new Block(BlockType.CData, text.Substring(index, r.Index - index), index, ltarray);
                                index = r.Index;
                                continue;
                            }
                        }
                    }
                    // Moves past this tag's '>'.
                    index = m.Index + m.Length + 1;
                }
            }

            // Text after the last tag is yielded as the final block.
            if (index < text.Length)
                yield return new Block(BlockType.Text, text.Substring(index), index, ltarray);
        }

        /// <summary>
        /// ブロック
        /// </summary>
        private struct Block
        {
            public HParseInfo ParseInfo;
            public string Text;
            public BlockType Type;

            /// <summary>
            /// text is the block content without delimiters, and index is the source offset where
            /// the block starts, normally its '&lt;'.
            /// </summary>
            internal Block(BlockType type, string text, int index, int[] lfPlace)
            {
                Type = type;
                // '\r' is removed from the stored text, but len is taken from the original text so
                // the span still matches the source.
                Text = text.Replace("\r", "");
                int len = text.Length;
                // Adds back the delimiters that ParseToBlock stripped: 7 for '<!--' and '-->', 2
                // for '<' and '>', 3 for '</' and '>'; text and CData spans add nothing, so e.g. a
                // start tag br spans 4 characters.
                switch (Type)
                {
                    case BlockType.Comment:
                        len += 7; break;
                    case BlockType.BeginTag:
                    case BlockType.SpecialTag:
                        len += 2; break;
                    case BlockType.EndTag:
                        len += 3; break;
                }
                ParseInfo = new HParseInfo(lfPlace, index, len, type);
            }

            public bool IsEmpty
            {
                // Only space, tab and newline are trimmed, since '\r' is already gone from Text.
                get { return this.Text.Trim(' ', '\t', '\n') == ""; }
            }


            /// <summary>
            /// Rebuilds markup from Text and is used when a block is echoed into an explanatory
            /// comment; CData and text come back as bare text.
            /// </summary>
            public override string ToString()
            {
                switch (Type)
                {
                    case BlockType.BeginTag:
                    case BlockType.SpecialTag:
                        return String.Format("<{0}>", Text);
                    case BlockType.EndTag:
                        return String.Format("</{0}>", Text);
                    case BlockType.Comment:
                        return String.Format("<!--{0}-->", Text);
                    default:
                        return Text;
                }
            }
        }

        /// <summary>
        /// TagNameとTagContentを切り分ける
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        private static HElement GetElement(Block block)
        {
            // TagSplit splits the tag text into tokens, and the first token is taken as the
            // element name.
            var ar = block.Text.TagSplit();
            var e = new HElement((EName)ar[0]);

            // Holds an attribute name waiting for its value; e.g. the tokens a, href= and x.html
            // give an a element whose href is x.html.
            AName nowattr = null;
            // A token ending in '=' names the next token's attribute, a lone '/' from a
            // self-closing tag is dropped, and any other token becomes an attribute without a
            // value.
            foreach (var item in ar.Skip(1))
            {
                if (nowattr != null)
                {
                    // The value's attribute type is looked up from the attribute name and the
                    // element's name.
                    e.Add(HAttribute.Create(nowattr, item, nowattr.getAttrType(e._name)));
                    nowattr = null;
                }
                else if (item.EndsWith("="))
                    nowattr = item.Substring(0, item.Length - 1);
                else if (item != "/")
                    e.Add(HAttribute.Create(item));
            }

            // The start tag's ParseInfo is attached here; FromText adds the end tag's ParseInfo
            // later.
            e.AddAnnotation(block.ParseInfo);
            return e;
        }
        private static HNode GetDoctype(Block block)
        {
            // Only text starting with the exact, case-sensitive '!DOCTYPE' is read as a document
            // type; anything else becomes a comment with the block's markup and an
            // unknown-description message.
            HNode result = null;
            //doctype解釈できるの?
            if (block.Text.StartsWith("!DOCTYPE"))
            {
                var ar2 = block.Text.TagSplit();
                // Two to five tokens are accepted; the tokens at indexes 3 and 4 are passed to
                // HDocumentType and are null when absent, so two tokens give two nulls.
                if (2 > ar2.Length || ar2.Length > 5)
                    result = new HComment(block + "―不明な文書型宣言です。");
                else
                    result = new HDocumentType(ar2.Length < 4 ? null : ar2[3], ar2.Length < 5 ? null : ar2[4]);
            }
            else
                result = new HComment(block + "―不明な記述です。");
            // The annotation is added on either outcome.
            result.AddAnnotation(block.ParseInfo);
            return result;
        }

        internal static HDocument FromStream(Stream stream, Encoding encoding)
        {
            // Reads the whole stream with the given encoding before parsing; disposing the
            // StreamReader also closes the stream.
            using (var sr = new StreamReader(stream, encoding))
                return (HDocument)FromText(new HDocument(), sr.ReadToEnd());
        }
        internal static HDocument FromFile(string path, Encoding encoding)
        {
            // Reads the whole file with the given encoding into a new HDocument tree.
            return (HDocument)FromText(new HDocument(), File.ReadAllText(path, encoding));
        }
        /// <summary>
        /// GetEncoding can return null, including for UTF-8, and the stream is then read as UTF-8.
        /// It may also leave the stream just past a BOM, so the reader starts at that position.
        /// </summary>
        internal static HDocument FromStream(Stream stream) { return FromStream(stream, GetEncoding(stream) ?? Encoding.UTF8); }
        /// <summary>
        /// Opens the file, lets the stream overload detect the encoding, and closes the file after
        /// parsing.
        /// </summary>
        internal static HDocument FromFile(string path) { using (var fs = File.OpenRead(path)) return FromStream(fs); }




        /// <summary>
        /// Returns the encoding to read an HTML or XML stream with, or null for UTF-8. A byte order
        /// mark decides outright; otherwise the first four bytes give a guess, which an encoding or
        /// charset declaration found anywhere in the text then replaces.
        /// </summary>
        internal static Encoding GetEncoding(Stream stream)
        {
            stream.Seek(0,SeekOrigin.Begin);
            var be = new byte[4];
            // Only the first four bytes are inspected; if the stream is shorter, the rest of the
            // array stays zero.
            stream.Read(be,0,4);

            // For the UTF-8 and UTF-16 marks the stream is left just after the mark, while the
            // UTF-32 branches leave it where the four-byte read stopped.
            if (BytesEquals(be, 0xEF, 0xBB, 0xBF)) //UTF-8 BOM (EF BB BF)
            {
                stream.Seek(3, SeekOrigin.Begin);
                return Encoding.UTF8;
            }
            else if (BytesEquals(be, 0xFF, 0xFE, 0x00, 0x00)) //UTF-32 (かつリトルエンディアン) BOM (FF FE 00 00)
                return Encoding.UTF32;
            else if (BytesEquals(be, 0x00, 0x00, 0xFE, 0xFF)) //UTF-32 (かつビッグエンディアン) BOM (00 00 FE FF)
            {
                return Encoding.GetEncoding(12001);
            }
            else if (BytesEquals(be, 0xFF, 0xFE)) //UTF-16 (かつリトルエンディアン) BOM (FF FE)
            {
                // The UTF-32 little-endian test must come before this one, because BytesEquals
                // compares only as many bytes as the shorter array, so FF FE 00 00 would also
                // match FF FE.
                stream.Seek(2, SeekOrigin.Begin);
                return Encoding.Unicode;
            }
            else if (BytesEquals(be, 0xFE, 0xFF)) //UTF-16 (かつビッグエンディアン) BOM (FE FF)
            {
                stream.Seek(2, SeekOrigin.Begin);
                return Encoding.BigEndianUnicode;
            }


            // With no byte order mark the fallback is Encoding.Default, which is replaced below
            // when the first bytes look like '<' laid out in one of the checked encodings.
            Encoding result = Encoding.Default;

            if (BytesEquals(be, 0x00, 0x00, 0x00, 0x3C)) //UTF-32BE (ビッグエンディアン、BOMなし) (00 00 00 <3C)
                result = Encoding.GetEncoding(12001);

            if (BytesEquals(be, 0x3C, 0x00, 0x00, 0x00)) //UTF-32LE (リトルエンディアン、BOMなし) (<3C 00 00 00)
            {
                result = Encoding.UTF32;
            }
            else if (BytesEquals(be, 0x00, 0x3C, 0x00, 0x3F) //<?
                || BytesEquals(be, 0x00, 0x3C, 0x00, 0x21)   //<!
                || BytesEquals(be, 0x00, 0x3C, 0x00, 0x68)   //h
                || BytesEquals(be, 0x00, 0x3C, 0x00, 0x48))  //H
            {
                result = Encoding.BigEndianUnicode;
            }
            else if (BytesEquals(be, 0x3C, 0x00, 0x3F, 0x00) //<?
                || BytesEquals(be, 0x3C, 0x00, 0x21, 0x00)   //<!
                || BytesEquals(be, 0x3C, 0x00, 0x68, 0x00) //h
                || BytesEquals(be, 0x3C, 0x00, 0x48, 0x00)) //H
            {
                result = Encoding.Unicode;
            }

            // Bytes reading as '<?xm', '<!DO', '<htm' or '<HTM' in single-byte form are taken as
            // UTF-8.
            if (BytesEquals(be, 0x3C , 0x3F, 0x78, 0x6D) //<?xm
                || BytesEquals(be, 0x3C , 0x21, 0x44, 0x4F)   //<!DO
                || BytesEquals(be, 0x3C , 0x68, 0x74, 0x6D) //h
                || BytesEquals(be, 0x3C , 0x48, 0x54, 0x4D)) //H
            {
                result = Encoding.UTF8;
            }

            // The whole stream is decoded with the guess to search for a declaration, and the
            // first match wins; e.g. content="text/html; charset=Shift_JIS" yields Shift_JIS.
            stream.Seek(0, SeekOrigin.Begin);
            var sr = new StreamReader(stream, result);
            var m = Regex.Match(sr.ReadToEnd(), @"(?<=encoding=['""]).+?(?=['""])|(?<=charset=).+?(?=[\s'"";])", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Rewinds so that, when no byte order mark was found, the caller's reader starts at
            // the beginning.
            stream.Seek(0, SeekOrigin.Begin);
            if (m.Success)
            {
                try
                {
                    // An unrecognised name makes GetEncoding throw ArgumentException, and the
                    // method then returns null, so callers fall back to UTF-8.
                    result = Encoding.GetEncoding(m.ToString());
                }
                catch (ArgumentException) { return null; }
            }
            // Null stands for UTF-8, so a caller must treat null as UTF-8, as FromStream does.
            return (result == Encoding.UTF8 ? null : result);
        }
        /// <summary>
        /// Opens the file only for detection and closes it afterwards.
        /// </summary>
        internal static Encoding GetEncoding(string path) { using (var fs = File.OpenRead(path)) return GetEncoding(fs); }
        internal static Encoding GetEncoding_CSS(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            var be = new byte[4];
            stream.Read(be, 0, 4);

            if (BytesEquals(be, 0xEF, 0xBB, 0xBF)) //UTF-8 BOM (EF BB BF)
            {
                stream.Seek(3, SeekOrigin.Begin);
                return Encoding.UTF8;
            }
            else if (BytesEquals(be, 0xFF, 0xFE, 0x00, 0x00)) //UTF-32 (かつリトルエンディアン) BOM (FF FE 00 00)
                return Encoding.UTF32;
            else if (BytesEquals(be, 0x00, 0x00, 0xFE, 0xFF)) //UTF-32 (かつビッグエンディアン) BOM (00 00 FE FF)
            {
                return Encoding.GetEncoding(12001);
            }
            else if (BytesEquals(be, 0xFF, 0xFE)) //UTF-16 (かつリトルエンディアン) BOM (FF FE)
            {
                stream.Seek(2, SeekOrigin.Begin);
                return Encoding.Unicode;
            }
            else if (BytesEquals(be, 0xFE, 0xFF)) //UTF-16 (かつビッグエンディアン) BOM (FE FF)
            {
                stream.Seek(2, SeekOrigin.Begin);
                return Encoding.BigEndianUnicode;
            }

            Encoding result = Encoding.UTF8;
            stream.Seek(0, SeekOrigin.Begin);
            var sr = new StreamReader(stream, result);
            // Matches the quoted name in @charset "..." or @charset '...', with exactly one space
            // after @charset.
            var m = Regex.Match(sr.ReadToEnd(), @"(?<=@charset ['""]).+?(?=['""])", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            stream.Seek(0, SeekOrigin.Begin);
            if (m.Success)
            {
                try
                {
                    result = Encoding.GetEncoding(m.ToString());
                }
                catch (ArgumentException) { return null; }
            }
            return (result == Encoding.UTF8 ? null : result);
        }



        /// <summary>
        /// Compares only the first min(left.Length, right.Length) bytes, so a shorter pattern works
        /// as a prefix test; e.g. the bytes FF FE 00 00 match both FF FE 00 00 and FF FE.
        /// </summary>
        private static bool BytesEquals(byte[] left, params byte[] right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;

            if (left == null || right == null)
                return false;

            int length = Math.Min(left.Length, right.Length);
            for (int i = 0; i < length; i++)
                if (left[i] != right[i])
                    return false;
            return true;
        }


    }


}
