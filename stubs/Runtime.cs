// Stand-ins for the two UnityScript/Boo runtime pieces that the scripts call:
// UnityScript.Lang.Array (a growable list built from its items) and
// Boo.Lang.Runtime.RuntimeServices.EqualityOperator (the == of UnityScript code).
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        List<object> items = new List<object>();

        public Array(params object[] items)
        {
            this.items.AddRange(items);
        }

        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public int Push(object item)
        {
            items.Add(item);
            return items.Count;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        static bool IsNumber(object value)
        {
            TypeCode code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}
