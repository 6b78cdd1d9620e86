/*
 * Attribute mapping integer ids to display strings in both directions, falling back to a default
 * id whenever a lookup finds no match.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;

namespace CylaLia.Core2.DI.Attributes
{
	public class EnumType : Attribute, IEnumType
	{
		Dictionary<int, string> _representation;
		int _defEnumID;

		public EnumType(int[] enumids, string[] values, int defEnumID = 0)
		{
			_defEnumID = defEnumID;
			_representation = new Dictionary<int, string>();
			for (int i = 0; i < enumids.Length; i++)
			{
				// Add throws on a duplicate id, and values shorter than enumids throws
				// IndexOutOfRangeException.
				_representation.Add(enumids[i], values[i]);
			}
		}

		public int getValue(string val)
		{
			foreach (KeyValuePair<int, string> pair in _representation)
			{
				if (pair.Value == val)
				{
					return pair.Key;
				} 
			}
			return _defEnumID;
		}

		public string getString(int val)
		{
			// Unknown ids return the default id's trimmed text; a default id absent from the table
			// throws KeyNotFoundException.
			var retVal = _representation.ContainsKey(val) ? _representation[val].Trim() : _representation[_defEnumID].Trim();
			return retVal;
		}

		public int DefaultEnumID
		{
			get
			{
				return _defEnumID;
			}
		}
	}
}
