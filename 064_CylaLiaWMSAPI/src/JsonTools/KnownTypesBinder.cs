using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json.Serialization;

namespace CylaLia.WMS.API.JsonTools
{
    public class KnownTypesBinder : ISerializationBinder
    {
        /// <summary>
        /// Return list of Known Types
        /// </summary>
        public IList<Type> KnownTypes { get; set; }

        /// <summary>
        /// Function used by serializer when reading $type by Name
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public Type BindToType(string assemblyName, string typeName)
        {
            // Matches on the short name only, so two known types with the same name make
            // SingleOrDefault throw. An unknown name returns null.
            return KnownTypes.SingleOrDefault(t => t.Name == typeName);
        }

        /// <summary>
        /// Function used by serializer when writing $type by Name
        /// </summary>
        /// <param name="serializedType"></param>
        /// <param name="assemblyName"></param>
        /// <param name="typeName"></param>
        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            // The assembly is left out, so the written $type holds just the short type name that
            // BindToType expects.
            assemblyName = null;
            typeName = serializedType.Name;
        }
    }
}
