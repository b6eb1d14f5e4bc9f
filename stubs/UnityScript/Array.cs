// Stands in for UnityScript's Array (UnityScript.Lang): a growing list of objects.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        private List<object> items = new List<object>();

        public void Add(object value)
        {
            items.Add(value);
        }

        /// <summary>
        /// Get only here; UnityScript's Array also sets by index.
        /// </summary>
        public object this[int index]
        {
            get { return items[index]; }
        }

        public int length
        {
            get { return items.Count; }
        }
    }
}
