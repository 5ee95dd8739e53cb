/*
 * Holds an unsigned 16-bit length with a unit kind, parsed from and printed back to attribute
 * text; HMultiLength adds a relative unit written with '*'. TryParse picks the unit from the last
 * character and parses the rest as a ushort. ToString writes the same suffix back, so a parsed
 * value round-trips.
 */
using System;
using Zenvatro;

namespace Zenvatro.Html
{
    public struct HLength
    {

        /// <summary>
        /// Empty is the all-default value that TryParse returns on failure.
        /// </summary>
        public static readonly HLength Empty = new HLength();
        ushort _length;
        public ushort Length { get { return _length; } set { _length = value; } }
        HLengthType _type;
        public HLengthType Type { get { return _type; } set { _type = value; } }

        public HLength(ushort length, HLengthType type) { _length = length; _type = type; }

        public override string ToString()
        {
            switch (_type)
            {
                case HLengthType.Ratio: return _length.ToString() + "%";
                case HLengthType.Pixels: return _length.ToString();
                default: return "";
            }
        }

        /// <summary>
        /// Returns false with Empty for null, blank or unparsable text. The number must fit 0 to
        /// 65535, so "70000" and "-5" fail. "50%" gives 50 Ratio and "50" gives 50 Pixels.
        /// </summary>
        public static bool TryParse(string str, out HLength result)
        {
            if (string.IsNullOrWhiteSpace(str)) { result = Empty; return false; }

            str = str.Trim();

            var succeeded = false;
            ushort length = 0;
            HLengthType type = default(HLengthType);

            if (str.EndsWith("%"))
            {
                type = HLengthType.Ratio;
                succeeded = ushort.TryParse(str.Substring(0, str.Length - 1), out length);
            }
            else
            {
                type = HLengthType.Pixels;
                succeeded = ushort.TryParse(str, out length);
            }

            result = succeeded ? new HLength(length, type) : Empty;
            return succeeded;
        }
    }

    public struct HMultiLength
    {

        public static readonly HMultiLength Empty = new HMultiLength();
        ushort _length;
        public ushort Length { get { return _length; } set { _length = value; } }
        HMultiLengthType _type;
        public HMultiLengthType Type { get { return _type; } set { _type = value; } }

        public HMultiLength(ushort length, HMultiLengthType type) { _length = length; _type = type; }

        public override string ToString()
        {
            switch (_type)
            {
                case HMultiLengthType.Ratio: return _length.ToString() + "%";
                case HMultiLengthType.Relative: return _length.ToString() + "*";
                case HMultiLengthType.Pixels: return _length.ToString();
                default: return "";
            }
        }

        public static bool TryParse(string str, out HMultiLength result)
        {
            if (string.IsNullOrWhiteSpace(str)) { result = Empty; return false; }

            str = str.Trim();

            // A lone '*' means one relative share. It is checked first because stripping the
            // suffix would leave an empty string, which ushort.TryParse rejects.
            if (str == "*") { result = new HMultiLength(1, HMultiLengthType.Relative); return true; }

            var succeeded = false;
            ushort length = 0;
            HMultiLengthType type = default(HMultiLengthType);

            // '*' is tested before '%', so "3*" gives 3 Relative, while "50%" and "50" parse as in
            // HLength.
            if (str.EndsWith("*"))
            {
                type = HMultiLengthType.Relative;
                succeeded = ushort.TryParse(str.Substring(0, str.Length - 1), out length);
            }
            else if (str.EndsWith("%"))
            {
                type = HMultiLengthType.Ratio;
                succeeded = ushort.TryParse(str.Substring(0, str.Length - 1), out length);
            }
            else
            {
                type = HMultiLengthType.Pixels;
                succeeded = ushort.TryParse(str, out length);
            }

            result = succeeded ? new HMultiLength(length, type) : Empty;
            return succeeded;
        }
    }
}
