/*
 * Keeps objects in a static two-level map, keyed first by form UID and then by resource ID, so
 * values can be stored, read back and dropped per form. The outer map is created lazily on the
 * first read or write, and Clear drops a form's whole inner map at once.
 */
using System.Collections.Generic;


namespace CylaLia.Core.UI.Tools
{
    public class FormDataHolder
    {
        private static Dictionary<string, Dictionary<string, object>> _objectHolder;

        public static object GetResource(string FormUID, string ResourceID)
        {
            // InitDict returns true only when it has just built an empty outer map, so nothing can
            // be stored yet and null is returned.
            if (InitDict())
                return null;

            if (!_objectHolder.ContainsKey(FormUID))
                return null;
            // An unknown form or resource ID yields null rather than throwing.
            if (_objectHolder[FormUID].ContainsKey(ResourceID))
                return _objectHolder[FormUID][ResourceID];
            return null;
        }

        public static void Clear(string FormUID)
        {
            if (_objectHolder == null)
                return;
            if (_objectHolder.ContainsKey(FormUID))
                _objectHolder.Remove(FormUID);
        }

        public static void SetResource(string FormUID, string ResourceID, object value)
        {
            InitDict();
            // A form's first resource creates its inner map. A repeated ID overwrites the old
            // value, so each form holds one value per ID.
            if (!_objectHolder.ContainsKey(FormUID))
            {
                var d = new Dictionary<string, object>();
                d.Add(ResourceID, value);
                _objectHolder.Add(FormUID, d);
            }
            else if (!_objectHolder[FormUID].ContainsKey(ResourceID))
            {
                _objectHolder[FormUID].Add(ResourceID, value);
            }
            else
            {
                _objectHolder[FormUID][ResourceID] = value;
            }
        }

        private static bool InitDict()
        {
            if (_objectHolder == null)
            {
                _objectHolder = new Dictionary<string, Dictionary<string, object>>();
                return true;
            }
            return false;
        }
    }
}
