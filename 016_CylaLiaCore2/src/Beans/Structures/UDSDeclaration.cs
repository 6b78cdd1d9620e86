/*
 * Holds three values that pair a property name with a user data source name and the Type of its
 * value, each of which can be changed after construction.
 */
using System;
using System.Diagnostics;

namespace CylaLia.Core2.Beans.Structures
{
    public class UDSDeclaration
    {
        /// <summary>
        /// These fields are hidden from the debugger, so watch windows show each value once,
        /// through its property, rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string propertyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string userDataSourcename;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Type valueType;

        public string PropertyName
        {
            get
            {
                return propertyName;
            }

            set
            {
                propertyName = value;
            }
        }

        public string UserDataSourcename
        {
            get
            {
                return userDataSourcename;
            }

            set
            {
                userDataSourcename = value;
            }
        }

        public Type ValueType
        {
            get
            {
                return valueType;
            }

            set
            {
                valueType = value;
            }
        }

        /// <summary>
        /// Assigns through the property setters rather than the fields, and checks no argument, so
        /// nulls are stored as given.
        /// </summary>
        public UDSDeclaration(string propertyName, string userDataSourcename, Type typeOfValue)
        {
            PropertyName = propertyName;
            UserDataSourcename = userDataSourcename;
            ValueType = typeOfValue;
        }
    }
}
