/*
 * Bundles a property name with a user data source name and the expected Type of the value, all
 * three set together by the constructor.
 */
using System;

namespace CylaLia.ProcessForce.API.Core2.Structures
{
    class UDSDeclaration
    {
        public string PropertyName { get; set; }
        public string UserDataSourcename { get; set; }
        public Type ValueType { get; set; }

        /// <summary>
        /// Arguments are stored as given, with no null or format checks, and each property stays
        /// settable afterwards.
        /// </summary>
        public UDSDeclaration(string propertyName, string userDataSourcename, Type typeOfValue)
        {
            PropertyName = propertyName;
            UserDataSourcename = userDataSourcename;
            ValueType = typeOfValue;
        }
    }
}
