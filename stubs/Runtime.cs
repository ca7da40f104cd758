// Stand-in for the UnityScript runtime piece that the scripts call:
// UnityScript.Lang.Array (a growable list built from its items).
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
