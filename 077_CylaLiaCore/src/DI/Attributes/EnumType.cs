/*
 * Attribute on an enum that maps integer IDs to display strings, fetched with GetEnumType<T>.
 * getValue and getString convert in either direction and fall back to the default ID when nothing
 * matches.
 */
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Attributes
{
    public class EnumType : Attribute 
    , IEnumType
    {
        private Dictionary<int, string> _representation = null;
        private int _defEnumID = 0;

        public static EnumType GetEnumType<T>() where T : Enum
        {
            Type type = typeof(T);
            // Yields null when T carries no EnumType attribute.
            EnumType castDataType = Attribute.GetCustomAttribute(type, typeof(EnumType)) as EnumType;
            return castDataType;
        }

        public EnumType(int[] enumids, string[] values, int defEnumID = 0)
        {
            _defEnumID = defEnumID;
            _representation = new Dictionary<int, string>();
            // The arrays pair by index; a duplicate ID makes Add throw, as does a values array
            // shorter than enumids.
            for (int i = 0; i < enumids.Length; i++)
            {
                _representation.Add(enumids[i], values[i]);
            }
        }

        public int getValue(string val)
        {
            foreach (KeyValuePair<int, string> kvp in _representation)
            {
                // The string comparison is exact and case-sensitive, so "Red " will not match
                // "Red".
                if (kvp.Value == val)
                {
                    return kvp.Key;
                }
            }
            return _defEnumID;
        }

        public string getString(int val)
        {
            string lbl = "";
            if (_representation.ContainsKey(val))
                lbl = _representation[val].Trim();
            else
                lbl = _representation[_defEnumID].Trim();
            return lbl;
        }

        public int DefaultEnumID { get { return _defEnumID; } }
    }
}
