/*
 * Exposes only the UDF entries of a FieldDictionary through IUDFItems. It keeps no list of its own
 * and filters on each FieldInformation's IsUDF flag at every call.
 */
using CylaLia.Core2.Beans.Structures;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.Beans.InternalSchema
{
    internal class UDFItems2 : IUDFItems
    {
        private FieldDictionary _fieldDictionary;
        public UDFItems2(FieldDictionary dict)
        {
            _fieldDictionary = dict;
        }
        public int Count
        {
            get
            {
                // Recounted on each access, so it reflects later changes to the dictionary.
                return _fieldDictionary.GetFieldInformations.Where(p => p.IsUDF).Count();
            }
        }

        public bool Contains(string name)
        {
            return _fieldDictionary.ContainsKey(name) && _fieldDictionary[name].FieldInformation.IsUDF;
        }

        public IUDFItem Item(string name)
        {
            // Names that are in the dictionary but are not UDFs also throw KeyNotFoundException.
            if (!Contains(name))
                throw new KeyNotFoundException();

            return _fieldDictionary[name];
        }

        public string[] getUDFNames()
        {
            return _fieldDictionary.GetFieldInformations.Where(p => p.IsUDF).Select(p => p.DatabasePropertyName).ToArray();
        }
    }
}
