/*
 * Exposes only the user-defined fields of a FieldDictionary through IUDFItems, filtering on
 * FieldInformation.IsUDF on each call instead of keeping a separate list.
 */
using System.Linq;

namespace CylaLia.ProcessForce.API
{
    internal class UDFItems2 : Core.IUDFItems
    {
        private Core.Structures.FieldDictionary _fieldDictionary;

        public UDFItems2(Core.Structures.FieldDictionary dict)
        {
            _fieldDictionary = dict;
        }

        public int Count
        {
            get
            {
                // Counts by scanning every field information on each access.
                return _fieldDictionary.GetFieldInformations.Count(p => p.IsUDF);
            }
        }

        public bool Contains(string name)
        {
            return _fieldDictionary.ContainsKey(name) && _fieldDictionary[name].FieldInformation.IsUDF;
        }

        /// <summary>
        /// Throws KeyNotFoundException both for absent names and for names that exist but are not
        /// user-defined.
        /// </summary>
        public Core.IUDFItem Item(string name)
        {
            if (!Contains(name))
                throw new System.Collections.Generic.KeyNotFoundException();
            return _fieldDictionary[name];
        }

        public string[] getUDFNames()
        {
            return _fieldDictionary.GetFieldInformations.Where(p => p.IsUDF)
                .Select(p => p.DatabasePropertyName).ToArray();
        }
    }
}
