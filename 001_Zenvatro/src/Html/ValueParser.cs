/*
 * Keeps a table, built on the first lookup, that maps each HAttributeType to a converter between
 * attribute text and a typed value. Each entry wraps a ValueParser<T> in a ConverterDataBase that
 * records T. The lookups search the table by that type or by key and cast the stored parser back.
 * The converters come from DefaultParser (a type's own TryParse), EnumParser, ToArray for lists,
 * and the custom color and list-type parsers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Zenvatro;

namespace Zenvatro.Html
{
    public static class ValueParser
    {
        static char[] whiteSpace = " \t\r\n".ToCharArray();

        #region converter
        /// <summary>
        /// Identity converter shared by every plain-text attribute type.
        /// </summary>
        static ValueParser<string> direct = new ValueParser<string>(val => val, (string str, out string result) =>
        {
            result = str;
            return true;
        });

        static void CreateDataBase()
        {
            // The ValueParser<T> arguments below bind to the Add<T> extension at the end of the
            // class, because the dictionary's own Add needs a ConverterDataBase; the extension
            // does the wrapping.
            _dataBase = new Dictionary<HAttributeType, ConverterDataBase>();

            // Unknown and None register their text as object, not string, so Get<string> never
            // returns them and GetLinkedType gives typeof(object) for them.
            _dataBase.Add(HAttributeType.Unknown, new ValueParser<object>(val => val.ToString(), (string str, out object result) =>
            {
                result = str;
                return true;
            }));

            _dataBase.Add(HAttributeType.None, new ValueParser<object>(val => val.ToString(), (string str, out object result) =>
            {
                result = str;
                return true;
            }));

            _dataBase.Add(HAttributeType.Number, DefaultParser<int>());

            // Parses comma-separated integers. One bad item, as in "1,x", fails the whole value.
            // Empty text also fails, because splitting it yields one empty item.
            _dataBase.Add(HAttributeType.Numbers, new ValueParser<int[]>(val => string.Join(",", val), ToArray<int>(int.TryParse, str => str.Split(','))));

            _dataBase.Add(HAttributeType.Text, direct);

            _dataBase.Add(HAttributeType.MimeType, direct);

            _dataBase.Add(HAttributeType.Uri, direct);

            _dataBase.Add(HAttributeType.Script, direct);

            _dataBase.Add(HAttributeType.DateTime, new ValueParser<DateTimeOffset>(val => val.ToString("yyyy-MM-dd'T'HH:mm:ssK"), DateTimeOffset.TryParse));

            _dataBase.Add(HAttributeType.Character, new ValueParser<char>(val => val.ToString(), (string str, out char result) =>
                {
                    // Only text of exactly one character succeeds; "" and "ab" fail.
                    if (str.Length == 1)
                    {
                        result = str[0];
                        return true;
                    }
                    result = '\0';
                    return false;
                }));

            _dataBase.Add(HAttributeType.ClassList, new ValueParser<string[]>(val => string.Join(" ", val), (string str, out string[] result) =>
                {
                    // Never fails: runs of whitespace collapse, and blank text gives an empty
                    // array.
                    result = str.Split(whiteSpace, StringSplitOptions.RemoveEmptyEntries);
                    return true;
                }));

            _dataBase.Add(HAttributeType.Color, new ValueParser<Color>(val => ColorTranslator.ToHtml(val).ToLower(), TryParseColor));

            _dataBase.Add(HAttributeType.Length, DefaultParser<HLength>());

            _dataBase.Add(HAttributeType.MultiLength, DefaultParser<HMultiLength>());

            _dataBase.Add(HAttributeType.MultiLengths, new ValueParser<HMultiLength[]>(val => string.Join(",", val), ToArray<HMultiLength>(HMultiLength.TryParse, str => str.Split(','))));

            _dataBase.Add(HAttributeType.IdName, DefaultParser<IdName>());

            _dataBase.Add(HAttributeType.IdRefs, new ValueParser<IdName[]>(val => string.Join(" ", val.Select(n => n.ToString())), ToArray<IdName>(IdName.TryParse, s => s.Split(whiteSpace, StringSplitOptions.RemoveEmptyEntries))));

            _dataBase.Add(HAttributeType.StyleSheet, direct);

            _dataBase.Add(HAttributeType.LanguageCodes, EnumParser<HLanguage>());

            _dataBase.Add(HAttributeType.LinkType, EnumParser<HLinkType>());

            _dataBase.Add(HAttributeType.MediaDesc, EnumParser<HMediaDesc>());

            _dataBase.Add(HAttributeType.Align, EnumParser<HAlign>());

            _dataBase.Add(HAttributeType.Clear, EnumParser<HClear>());

            _dataBase.Add(HAttributeType.Frame, EnumParser<HFrame>());

            _dataBase.Add(HAttributeType.Rules, EnumParser<HRules>());

            _dataBase.Add(HAttributeType.Scrolling, EnumParser<HScrolling>());

            _dataBase.Add(HAttributeType.Scope, EnumParser<HScope>());

            _dataBase.Add(HAttributeType.Dir, EnumParser<HDir>());

            _dataBase.Add(HAttributeType.Shape, EnumParser<HShape>());

            _dataBase.Add(HAttributeType.InputType, EnumParser<HInputType>());

            _dataBase.Add(HAttributeType.Method, EnumParser<HMethod>());

            _dataBase.Add(HAttributeType.ValueType, EnumParser<HValueType>());

            // The member _1 stands for the text "1", so it is written as "1". Other members are
            // written by name, matching the case-sensitive TryParseHListType.
            _dataBase.Add(HAttributeType.ListType, new ValueParser<HListType>(val => val == HListType._1 ? "1" : val.ToString(), TryParseHListType));
        }
        #endregion //converter

        #region public members
        /// <summary>
        /// Returns the converter of the first entry whose value type is T, or null when none
        /// matches. For string this is always direct, since every string entry registers that
        /// instance.
        /// </summary>
        public static ValueParser<T> Get<T>()
        {
            if (_dataBase == null) CreateDataBase();
            return _dataBase.FirstOrDefault(p => p.Value.GenericType == typeof(T))
                .Value.Func(v => v == null ? null : (ValueParser<T>)v.Method);
        }
        /// <summary>
        /// Also requires the key, so the result is null when atr is registered for another value
        /// type.
        /// </summary>
        public static ValueParser<T> Get<T>(HAttributeType atr)
        {
            if (_dataBase == null) CreateDataBase();
            return _dataBase.FirstOrDefault(p => p.Value.GenericType == typeof(T) && p.Key == atr)
                .Value.Func(v => v == null ? null : (ValueParser<T>)v.Method);
        }
        /// <summary>
        /// Maps a value type back to its attribute kind, for example int to Number; an unregistered
        /// type gives default(HAttributeType).
        /// </summary>
        public static HAttributeType GetLinkedType<T>()
        {
            if (_dataBase == null) CreateDataBase();
            return _dataBase.FirstOrDefault(p => p.Value.GenericType == typeof(T)).Key;
        }
        public static Type GetLinkedType(HAttributeType attrType)
        {
            if (_dataBase == null) CreateDataBase();
            return _dataBase.FirstOrDefault(p => p.Key == attrType)
                .Value.NullOr(c => c.GenericType);
        }
        /// <summary>
        /// The struct constraint cannot require an enum, so the enum check happens at run time. A
        /// member Left is written as left, and any casing reads back.
        /// </summary>
        public static ValueParser<T> EnumParser<T>()
            where T : struct
        {
            if (!typeof(T).IsEnum)
                throw new ArgumentException("型は列挙型でなければなりません。", "T");

            return new ValueParser<T>(val => val.ToString().ToLower(), (string str, out T result) =>
            {
                return Enum.TryParse(str, true, out result);
            });
        }
        private static ValueParser<T> HListTypeEnumParser<T>()
            where T : struct
        {
            if (!typeof(T).IsEnum)
                throw new ArgumentException("型は列挙型でなければなりません。", "T");

            return new ValueParser<T>(val => val.ToString().ToLower(), (string str, out T result) =>
            {
                return Enum.TryParse(str, true, out result);
            });
        }
        /// <summary>
        /// Finds by reflection a public static bool TryParse(string, out T), as int, HLength and
        /// HMultiLength have, and pairs it with ToString. Without such a method it throws
        /// ArgumentException.
        /// </summary>
        public static ValueParser<T> DefaultParser<T>()
        {
            var tInfo = typeof(T);

            var methods = tInfo.GetMethods();

            var parse = methods.FirstOrDefault(m =>
                m.ReturnType == typeof(bool) &&
                m.IsStatic &&
                m.Name == "TryParse" &&
                m.GetParameters().Func(p =>
                    p.Length == 2 &&
                    p[0].ParameterType == typeof(string) && p[1].IsOut &&
                    p[1].ParameterType == tInfo.MakeByRefType()));

            if (parse == null)
                throw new ArgumentException(string.Format("型'{0}'に静的メソッド'{1}'の定義が含まれていません。", tInfo.Name, "TryParse"), "T");

            var parser = Delegate.CreateDelegate(typeof(ValueParser<T>.TryParser), parse) as ValueParser<T>.TryParser;
            if (parser == null)
                throw new ArgumentException(string.Format("型'{0}'に定義されている静的メソッド'{1}'が使用できません。", tInfo.Name, "TryParse"), "T");

            return new ValueParser<T>(val => val.ToString(), parser);
        }

        public static ValueParser<T[]>.TryParser ToArray<T>(ValueParser<T>.TryParser baseFunc, Func<string, string[]> splitter)
        {
            return (string str, out T[] result) =>
            {
                // ToResult packs each out value with its success flag, because an out parameter
                // cannot be used inside Select. The result is true only if every piece parses.
                var results = splitter.Invoke(str).Select(ToResult(baseFunc));
                if (results.All(a => a.Succeeded))
                {
                    result = results.Select(a => a.Result).ToArray();
                    return true;
                }
                result = null;
                return false;
            };
        }
        #endregion //public members

        #region private members
        static bool TryParseColor(string str, out Color result)
        {
            if (string.IsNullOrWhiteSpace(str)) { result = default(Color); return false; }

            // Mapping grey to gray lets names such as lightgrey match KnownColor. The blank check
            // above guarantees that str[0] exists.
            str = str.Trim().ToLower()
                .Replace("grey", "gray");

            var knownColor = KnownColor.ActiveBorder;

            if (str[0] == '#')
            {
                int val;
                if (str.Length == 7 && int.TryParse(str.Substring(1), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out val))
                {
                    // Six hex digits give RGB with alpha forced to opaque, so #336699 becomes
                    // 0xFF336699.
                    result = Color.FromArgb(val | unchecked((int)0xFF000000));
                    return true;
                }

                if (str.Length == 4 && int.TryParse(str.Substring(1), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out val))
                {
                    // Each of three hex digits is multiplied by 17, so #f80 becomes 255, 136, 0.
                    result = Color.FromArgb(((val & 0xF00) >> 8) * 17, ((val & 0x0F0) >> 4) * 17, (val & 0x00F) * 17);
                    return true;
                }
            }

            else if (str.StartsWith("rgb(") && str.EndsWith(")"))
            {
                // Needs exactly three integers from 0 to 255, so rgb(0,128,255) succeeds and
                // percentages fail.
                var list = str.Substring(4, str.Length - 5).Split(',');
                var strings = list.Select(s => s.Trim()).ToArray();
                byte r, g, b;
                if (strings.Length == 3 &&
                    byte.TryParse(strings[0], out r) &&
                    byte.TryParse(strings[1], out g) &&
                    byte.TryParse(strings[2], out b))
                {
                    result = Color.FromArgb(r, g, b);
                    return true;
                }
            }

            else if (Enum.TryParse<KnownColor>(str, true, out knownColor))
            {
                result = Color.FromKnownColor(knownColor);
                return true;
            }

            result = default(Color);
            return false;
        }

        static bool TryParseHListType(string str, out HListType result)
        {
            if (str == "1")
            {
                result = HListType._1;
                return true;
            }

            // Rejects the member name itself so only "1" maps to _1; other names must match case
            // exactly.
            if (str == "_1")
            {
                result = default(HListType);
                return false;
            }

            return Enum.TryParse(str, false, out result);
        }

        private class ConvertResult<T>
        {
            public ConvertResult(T result, bool succeeded) { Succeeded = succeeded; Result = result; }
            public bool Succeeded { get; private set; }
            public T Result { get; private set; }
        }

        static Func<string, ConvertResult<T>> ToResult<T>(ValueParser<T>.TryParser target)
        {
            return (string str) =>
            {
                T result;
                var succeeded = target.Invoke(str, out result);
                return new ConvertResult<T>(result, succeeded);
            };
        }

        static void Add<T>(this Dictionary<HAttributeType, ConverterDataBase> target, HAttributeType key, ValueParser<T>.Stringizer toText, ValueParser<T>.TryParser fromText)
        {
            target.Add(key, new ConverterDataBase(new ValueParser<T>(toText, fromText)));
        }
        static void Add<T>(this Dictionary<HAttributeType, ConverterDataBase> target, HAttributeType key, ValueParser<T> parser)
        {
            target.Add(key, new ConverterDataBase(parser));
        }

        /// <summary>
        /// Records the stored parser's runtime type and its generic argument, which the lookups
        /// compare with typeof(T) before casting Method back.
        /// </summary>
        class ConverterDataBase
        {
            public readonly Type GenericType;
            public readonly Type ConverterType;
            public readonly object Method;
            public ConverterDataBase(object method)
            {
                ConverterType = method.GetType();
                GenericType = ConverterType.GetGenericArguments()[0];
                Method = method;
            }
        }

        static Dictionary<HAttributeType, ConverterDataBase> _dataBase;
        #endregion
    }
}
