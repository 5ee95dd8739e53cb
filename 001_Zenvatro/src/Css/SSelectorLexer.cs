/*
 * Turns CSS selector text into a flat list of string tokens, and provides chaining helpers for
 * selector option nodes and an Nth value for an+b positions. SplitTokens walks the text one
 * character at a time, flushing the pending token at each delimiter, and uses regexes to jump over
 * quoted strings, parenthesised arguments and comments. Nth parses and prints an+b forms and tests
 * whether a position fits them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Zenvatro.Html;

namespace Zenvatro.Css
{
    /// <summary>
    /// Each helper passes the option it is called on as the first constructor argument of a new
    /// node and returns that node, so calls chain left to right, as in option.Class("a").Id(id).
    /// </summary>
    internal static class SExtensions
    {
        internal static SSelector.SOption Attribute(this SSelector.SOption _this, AName name)
        {
            return new SSelector.SAttribute(_this, name);
        }
        internal static SSelector.SOption AttributeValue(this SSelector.SOption _this, AName name, SValueMatch matchType, string value)
        {
            return new SSelector.SAttributeValue(_this, name, matchType, value);
        }
        internal static SSelector.SOption Class(this SSelector.SOption _this, string name)
        {
            return new SSelector.SClass(_this, name);
        }
        internal static SSelector.SOption Id(this SSelector.SOption _this, IdName id)
        {
            return new SSelector.SId(_this, id);
        }
        internal static SSelector.SOption PseudoClass(this SSelector.SOption _this, string name, Func<HElement, bool> isMatch = null)
        {
            return new SSelector.SPseudoClass(_this, name, isMatch);
        }
        internal static SSelector.SOption Functional<T>(this SSelector.SOption _this, string name, T parameter, Func<HElement, T, bool> isMatch = null)
        {
            return new SSelector.SFunctionalPseudoClass<T>(_this, name, parameter, isMatch);
        }
    }

    /// <summary>
    /// Holds Multiplier and Addend of an an+b expression, where Multiplier 0 means one fixed
    /// position.
    /// </summary>
    public struct Nth
    {
        public static readonly Nth Odd = new Nth(2, 1);
        public static readonly Nth Even = new Nth(2, 0);
        public int Multiplier;
        public int Addend;

        public Nth(int multiplier, int addend)
        {
            Multiplier = multiplier;
            Addend = addend;
        }

        /// <summary>
        /// Prints 2n and 2n+1 as their keywords. The "+0;-0;#" format shows the sign of a nonzero
        /// addend and prints nothing for zero, so (3,0) gives "3n" and (3,-2) gives "3n-2", while
        /// (0,5) gives "5".
        /// </summary>
        public override string ToString()
        {
            if (Multiplier == 2)
            {
                if (Addend == 0)
                    return "even";
                else if (Addend == 1)
                    return "odd";
            }

            if (Multiplier != 0)
                return Multiplier + "n" + Addend.ToString("+0;-0;#");
            else
                return Addend.ToString("0;-0;0");
        }

        /// <summary>
        /// Matching is case-insensitive. Text that int.Parse cannot read, such as "abc" or "2x",
        /// throws a FormatException.
        /// </summary>
        public static Nth Parse(string str)
        {
            str = str.Trim().ToLower();

            if (str == "even")
                return Even;
            else if (str == "odd")
                return Odd;

            str = str.Replace(" ", "");//space remove
            if (str.Contains('n'))
            {
                // The text after "n" keeps its sign, so "2n+1" splits into "2" and "+1", which
                // int.Parse reads as 1. A bare or signed-only "n" is 1 or -1, and an empty addend
                // parses as 0.
                var arr = str.Split('n');
                return new Nth(
                    multiplier: arr[0] == "" || arr[0] == "+" ? 1 : arr[0] == "-" ? -1 : int.Parse(arr[0]),
                    addend:     string.IsNullOrWhiteSpace(arr[1]) ? 0 : int.Parse(arr[1])
                );
            }
            return new Nth(multiplier: 0, addend: int.Parse(str));
        }

        /// <summary>
        /// A position matches when it is Addend plus Multiplier times some n of zero or more. For
        /// 3n+1, position 7 matches because (7-1)%3 is 0 and (7-1)/3 is not negative.
        /// </summary>
        public bool IsMatch(int arg)
        {
            // With no multiplier, only the exact position Addend matches. For a negative
            // multiplier such as -n+3, position 2 gives (2-3)/-1 = 1 and matches, while position 4
            // gives -1 and does not.
            if (Multiplier == 0)
                return arg - Addend == 0;
            else
                return (arg - Addend) / Multiplier >= 0 && ((arg - Addend) % Multiplier) == 0;
        }
    }

    internal static class SSelectorLexer
    {
        /// <summary>
        /// The closing quote must follow an even run of backslashes, or none, so an escaped quote
        /// does not end the string.
        /// </summary>
        static Regex endApos = new Regex("'.*?(?<!\\\\)(?:\\\\\\\\)*'", RegexOptions.Compiled);
        /// <summary>
        /// Same rule as endApos, for double-quoted strings.
        /// </summary>
        static Regex endQuot = new Regex("\".*?(?<!\\\\)(?:\\\\\\\\)*\"", RegexOptions.Compiled);
        /// <summary>
        /// Without RegexOptions.Singleline the dot does not cross a line break, so a comment that
        /// spans lines does not match.
        /// </summary>
        static Regex endComment = new Regex(@"\/\*.*?\*\/", RegexOptions.Compiled);
        /// <summary>
        /// The lookarounds leave both brackets out of the match and stop at the first ')', so the
        /// ')' is emitted as its own token next.
        /// </summary>
        static Regex endBracket = new Regex(@"(?<=\().*?(?=\))", RegexOptions.Compiled);

        /// <summary>
        /// Every path ends with a single " " token, even for empty input, which gives the reader a
        /// final terminator. ":nth-child(2n+1)" yields ":nth-child(", "2n+1", ")", " ".
        /// </summary>
        static IEnumerable<string> SplitTokens(this string str)
        {
            int i;
            int startIndex = 0;
            // Trimming means any whitespace inside the loop is always followed by more text, so it
            // always marks a descendant combinator.
            str = str.Trim(' ', '\t', '\r', '\n');

            for (i = 0; i < str.Length; i++) switch (str[i])
            {
                case ' ': case '\t': case '\r': case '\n':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);
                        yield return " ";
                        // Collapses a run of whitespace into the one " " already emitted. The i--
                        // undoes the loop's increment so the next character is still read.
                        while (i < str.Length && (str[i] == ' ' || str[i] == '\t' || str[i] == '\r' || str[i] == '\n'))
                            i++;
                        startIndex = i;
                        i--;
                        break;
                    }
                // These split out as one-character tokens. A '+' inside parentheses never reaches
                // this case, because the bracket regex consumes the argument whole.
                case '>': case '+': case ',': case ')': case '[': case ']': case '=':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);
                        yield return str[i].ToString();
                        startIndex = i + 1;
                        break;
                    }
                case '(':
                    {
                        // The length here includes the '(' itself, so a functional name such as
                        // ":not(" keeps its bracket.
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex + 1);

                        var m = endBracket.Match(str, i);
                        // With no closing ')', the rest of the text becomes one token and the
                        // terminator ends the stream.
                        if (!m.Success) //狂ってるよ
                        {
                            yield return str.Substring(i);
                            yield return " ";
                            yield break;
                        }
                        yield return m.ToString();
                        // The scan resumes at the ')' that closes the argument.
                        startIndex = m.Index + m.Length;
                        i = startIndex - 1;
                        break;
                    }
                // Rather than emitting the prefix character alone, the code starts a new token
                // with it, so "div.a#b" becomes "div", ".a", "#b".
                case ':':
                case '.':
                case '#':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);
                        startIndex = i;
                        break;
                    }

                case '*':
                case '|':
                case '^':
                case '$':
                case '~':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);

                        // A following '=' forms an attribute operator such as "^=" or "|=".
                        // Otherwise the character stands alone, as '*' or '~'.
                        if (i < str.Length - 1 && str[i + 1] == '=')
                        {
                            yield return str.Substring(i, 2);
                            i++;
                        }
                        else
                            yield return str[i].ToString();
                        startIndex = i + 1;
                        break;
                    }
                // A quoted value is emitted as one token even when it holds spaces or delimiters.
                // [title="a b"] yields "[", "title", "=", "a b", "]".
                case '"':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);

                        var m = endQuot.Match(str, i);
                        if (!m.Success)//狂ってるよ
                        {
                            yield return str.Substring(i);
                            yield return " ";
                            yield break;
                        }
                        // The lambda drops the first and last characters, the quotes. Backslash
                        // escapes inside are kept as written.
                        yield return m.ToString().Func(s => s.Substring(1, s.Length - 2));
                        startIndex = m.Index + m.Length;
                        i = startIndex - 1;
                        break;
                    }
                case '\'':
                    {
                        if (startIndex != i)
                            yield return str.Substring(startIndex, i - startIndex);

                        var m = endApos.Match(str, i);
                        if (!m.Success)//狂ってるよ
                        {
                            yield return str.Substring(i);
                            yield return " ";
                            yield break;
                        }
                        yield return m.ToString().Func(s => s.Substring(1, s.Length - 2));
                        startIndex = m.Index + m.Length;
                        i = startIndex - 1;
                        break;
                    }
                // A '/' not followed by '*' does nothing here, so it stays part of the current
                // token.
                case '/':
                    {
                        if (i < str.Length - 1 && str[i + 1] == '*')
                        {
                            if (startIndex != i)
                                yield return str.Substring(startIndex, i - startIndex);
                            var m = endComment.Match(str, i);
                            if (!m.Success)//狂ってるよ
                            {
                                yield return str.Substring(i);
                                yield return " ";
                                yield break;
                            }
                            // The whole comment, delimiters included, is emitted as one token.
                            yield return m.ToString();
                            startIndex = m.Index + m.Length;
                            i = startIndex - 1;
                        }
                        break;
                    }
            }
            // Flushes any text left after the last delimiter.
            if (startIndex != str.Length)
                yield return str.Substring(startIndex, str.Length - startIndex);
            yield return " ";
        }

        public static string[] SelectorSplit(this string str)
        {
            // Runs the lazy iterator to completion so callers get an indexable array.
            return SplitTokens(str).ToArray();
        }
    }
}
