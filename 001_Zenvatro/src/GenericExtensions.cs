/*
 * Provides small extension helpers used across the library and two single-pass tokenizers. Func
 * pipes a value into a function so that a lookup can end in one expression, and the NullOr
 * overloads skip the call when the value is null. Both tokenizers walk the trimmed string once,
 * tracking whether the cursor is inside an open span and where the pending token began; whitespace
 * inside a span stays part of the token. TagSplit suits tag contents with name=value pairs.
 * ValueSplit suits space-separated values that hold strings, parentheses and comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenvatro.Html;

namespace Zenvatro
{
    internal static class GenericExtensions
    {
        /// <summary>
        /// Returns whatever func gives for value, so the call can be chained onto an expression
        /// such as a FirstOrDefault result.
        /// </summary>
        internal static TResult Func<TValue, TResult>(this TValue value, Func<TValue, TResult> func)
        {
            return func(value);
        }
        internal static void NullOr<TValue>(this TValue value, Action<TValue> action) where TValue : class
        {
            if (value != null)
            {
                action(value);
            }
        }
        internal static TResult NullOr<TValue, TResult>(this TValue value, Func<TValue, TResult> func) where TValue : class
        {
            if (value != null)
            {
                return func(value);
            }
            return default(TResult);
        }
        internal static TResult NullOr<TValue, TResult>(this TValue value, TResult defaultValue, Func<TValue, TResult> func) where TValue : class
        {
            if (value != null)
            {
                return func(value);
            }
            return defaultValue;
        }
        /// <summary>
        /// Splits tag text at unquoted whitespace, keeps a trailing '=' on each attribute name and
        /// drops the quotes around values. For example, img src="a b.png" alt='x' gives img, src=,
        /// a b.png, alt= and x.
        /// </summary>
        internal static string[] TagSplit(this string str)
        {
            var list = new List<string>();
            bool inStr = false;
            char strChar = '"';
            int index = 0;

            str = str.Trim(new[] { ' ', '\t', '\r', '\n' });

            for (int i = 0; i < str.Length; i++)
            {
                switch (str[i])
                {
                    case ' ':
                    case '\t':
                    case '\r':
                    case '\n':
                        if (inStr)
                        {
                            continue;
                        }
                        // Runs of whitespace leave index equal to i, so they produce no empty
                        // tokens.
                        if (index != i)
                            list.Add(str.Substring(index, i - index));
                        index = i + 1;
                        break;
                    case '=':
                        if (!inStr)
                        {
                            // When text touches the '=', the token runs through it; when
                            // whitespace precedes it, as in name = value, the '=' is appended to
                            // the previous token, which still reads name=.
                            if (index != i)
                                list.Add(str.Substring(index, i - index + 1));
                            else
                                list[list.Count - 1] += '=';
                            index = i + 1;
                        }
                        break;
                    case '\'':
                        // A single quote inside a double-quoted span is plain text, and the
                        // double-quote case treats the reverse the same way.
                        if (inStr && strChar != '\'')
                        {
                            break;
                        }

                        inStr = !inStr;
                        strChar = '\'';

                        // Closing a quote emits its content without the quotes, even when that
                        // content is empty, so a="" still yields an empty value token.
                        if (index != i || !inStr)
                            list.Add(str.Substring(index, i - index));

                        index = i + 1;
                        break;
                    case '\"':
                        if (inStr && strChar != '"')
                        {
                            continue;
                        }
                        inStr = !inStr;
                        strChar = '"';

                        if (index != i || !inStr)
                            list.Add(str.Substring(index, i - index));

                        index = i + 1;
                        break;
                    default:
                        continue;
                }
            }

            // The text after the last separator is the final token, including the content of a
            // quote that was never closed.
            if (index != str.Length)
            {
                list.Add(str.Substring(index, str.Length - index));
            }

            return list.ToArray();
        }
        internal static string[] ValueSplit(this string str)
        {
            var list = new List<string>();
            bool inStr = false;
            char strChar = '"';
            int index = 0;

            str = str.Trim(new[] { ' ', '\t', '\r', '\n' });

            for (int i = 0; i < str.Length; i++)
            {
                switch (str[i])
                {
                    case ' ':
                    case '\t':
                    case '\r':
                    case '\n':
                        if (inStr)
                        {
                            continue;
                        }
                        if (index != i)
                            list.Add(str.Substring(index, i - index));
                        index = i + 1;
                        break;
                    case '(':

                        //括弧は入れ子を認めない。
                        if (inStr)
                        {
                            continue;
                        }

                        inStr = true;
                        // While a parenthesis is open, strChar is ')', so quotes, '/' and
                        // whitespace are text until the closing ')'.
                        strChar = ')';

                        if (index != i || !inStr)
                            list.Add(str.Substring(index, i - index));

                        index = i + 1;
                        break;
                    case ')':
                        if (!inStr || strChar != ')')
                        {
                            continue;
                        }

                        inStr = false;

                        if (index != i || !inStr)
                            list.Add(str.Substring(index - 1, i - index + 2));

                        index = i + 1;
                        break;
                    //after css3
                    case '\'':
                    case '\"':
                        // A quote preceded by a backslash neither opens nor closes a string.
                        if (i > 0 && str[i - 1] == '\\')
                            continue;
                        //隣り合うクォーテーションが異なる場合、ここを通過しない。
                        if (inStr && strChar != str[i])
                        {
                            continue;
                        }

                        inStr = !inStr;
                        strChar = str[i];

                        if (!inStr)
                            list.Add(str.Substring(index - 1, i - index + 2));
                        else if (index != i)
                            list.Add(str.Substring(index, i - index));

                        index = i + 1;
                        break;
                    case '/':
                        // Outside a span, '/' starts a comment only when '*' follows it. Inside a
                        // comment, '/' ends it only after a '*'. Inside quotes or parentheses, '/'
                        // is plain text.
                        if (!inStr || strChar == '/')
                        {
                            if (inStr)
                            {
                                if (i > 0 && str[i - 1] != '*')
                                {
                                    continue;
                                }
                            }
                            else if (i == str.Length - 1 || str[i + 1] != '*')

                            {
                                continue;
                            }

                            inStr = !inStr;
                            strChar = '/';

                            if (!inStr)
                                list.Add(str.Substring(index - 1, i - index + 2));
                            else if (index != i)
                                list.Add(str.Substring(index, i - index));

                            index = i + 1;
                        }
                        break;
                    default:
                        continue;
                }
            }

            if (index != str.Length)
            {
                // An unclosed span is emitted from its opening character with strChar appended, so
                // unterminated (1,2 comes back as (1,2).
                if (inStr)
                    list.Add(str.Substring(index - 1, str.Length - index + 1) + strChar);
                else
                    list.Add(str.Substring(index, str.Length - index));
            }

            return list.ToArray();
        }

        public static T ValueOrDefault<T>(this HAttribute<T> attribute)
        {
            return attribute == null ? default(T) : attribute.Value;
        }
    }
}
