/*
 * Serves as the base for objects identified by a name string. Because nameList is static in the
 * generic type, each subclass T has its own table.
 */
using System.Collections.Generic;

namespace Zenvatro
{
    public abstract class NameObject<T> where T : NameObject<T>
    {
        internal readonly string name;
        //GetHashCodeはnameを返すようにオーバーライドしてある。
        //名称が逆引きできないと問題があるので削除は無しで。
        internal static readonly Dictionary<string, T> nameList = new Dictionary<string, T>();
        internal NameObject(string name)
        {
            this.name = name;
        }

        //Strigやきじとーは、参照の==も=equalsを満たした場合にはtrueである。が、
        //これは諸事情によりfalseである。
        public override string ToString()
        {
            return name;
        }
        public static bool operator ==(NameObject<T> arg1, NameObject<T> arg2)
        {
            return object.ReferenceEquals(arg1, arg2);
        }
        public static bool operator !=(NameObject<T> arg1, NameObject<T> arg2)
        {
            return !object.ReferenceEquals(arg1, arg2);
        }
        public override bool Equals(object obj)
        {
            return object.ReferenceEquals(this, obj);
        }
        /// <summary>
        /// Hashing by name agrees with reference equality, since equal references are one object
        /// with one name.
        /// </summary>
        public override int GetHashCode()
        {
            return name.GetHashCode();
        }
    }
}
