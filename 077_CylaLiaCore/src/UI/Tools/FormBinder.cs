/*
 * Keeps a process-wide map from each parent form's unique ID to a single child form's unique ID,
 * shared by all callers through one static dictionary. Create registers or replaces a pairing,
 * Remove drops it, and the two lookups read it forward by parent or in reverse by child. Every
 * method throws on a null or empty ID.
 */
using System;
using System.Collections.Generic;
namespace CylaLia.Core.UI.Tools
{
    public class FormBinder
    {
        /// <summary>
        /// Keyed by parent ID, so a parent holds at most one child, while the same child ID may sit
        /// under several parents.
        /// </summary>
        private static  Dictionary<string, string> data = new Dictionary<string, string>();
        public static bool Create(string parentFormUid, string childFormUid)
        {
            if (string.IsNullOrEmpty(parentFormUid))
            {
                throw new Exception("Invalid parent form unique ID.");
            }
            if (string.IsNullOrEmpty(childFormUid))
            {
                throw new Exception("Invalid child form unique ID.");
            }
            // A repeat parent overwrites its child and returns false; true means a new pairing was
            // added.
            if (data.ContainsKey(parentFormUid))
            {
                data[parentFormUid] = childFormUid;
                return false;
            }
            else
            {
                data.Add(parentFormUid, childFormUid);
                return true;
            }
        }
        public static bool Remove(string parentFormUid)
        {
            if (string.IsNullOrEmpty(parentFormUid))
            {
                throw new Exception("Invalid parent form unique ID.");
            }
            if (data.ContainsKey(parentFormUid))
            {
                data.Remove(parentFormUid);
            return true;
            }
            return false;
            
        }
        public static string GetChildFormUid(string parentFormUid)
        {
            if (string.IsNullOrEmpty(parentFormUid))
            {
                throw new Exception("Invalid parent form unique ID.");
            }
            if (data.ContainsKey(parentFormUid))
            {
                return data[parentFormUid];
            }
            throw new Exception("Unknown parent form unique ID.");
        }
        public static string GetParentFormUid(string childFormUid)
        {
            if (string.IsNullOrEmpty(childFormUid))
            {
                throw new Exception("Invalid child form unique ID.");
            }
            // Reverse lookup scans every entry; if several parents share this child, the first one
            // enumerated is returned.
            if (data.ContainsValue(childFormUid))
            {
                foreach (KeyValuePair<string, string> keyValuePair in data)
                {
                    if (childFormUid == keyValuePair.Value)
                    {
                        return keyValuePair.Key;
                    }
                }
            }
            throw new Exception("Unknown child form unique ID.");
        }
    }
}
