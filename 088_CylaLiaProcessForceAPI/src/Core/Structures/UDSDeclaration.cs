/*
 * Describes one binding: a property name, the name of a user data source, and the Type recorded
 * for its value, all set by the constructor and publicly settable afterwards.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    class UDSDeclaration
    {
        public string PropertyName { get; set; }

        public string UserDataSourcename { get; set; }

        public Type ValueType { get; set; }

        public UDSDeclaration(string propertyName,string userDataSourcename, Type typeOfValue)
        {
            PropertyName = propertyName;
            UserDataSourcename = userDataSourcename;
            ValueType = typeOfValue;

        }
    }
}
