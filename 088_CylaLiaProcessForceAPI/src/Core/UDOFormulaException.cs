/*
 * Signals a formula problem in a user-defined object, with the same location properties as
 * ExtendedUDOException. It also offers the empty and message-only constructors, but only the
 * five-argument one sets the location, so the rest leave the strings null and Row at zero.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    [Serializable]
    public class UDOFormulaException : Exception
    {
        #region Properties
        public string ObjectCode { get; set; }

        public string ChildType { get; set; }

        public string FieldName { get; set; }

        public int Row { get; set; }
        #endregion
        #region Constructor

        /// <summary>
        /// With no arguments the base Exception supplies its own default message.
        /// </summary>
        public UDOFormulaException()
        {
        }

        public UDOFormulaException(string message)
          : base(message)
        {
        }

        public UDOFormulaException(string message, Exception inner)
          : base(message, inner)
        {
        }

        /// <summary>
        /// UdoType is kept in ObjectCode, since there is no property by that name.
        /// </summary>
        public UDOFormulaException(string message,  string UdoType, string childType, string fieldName,
            int row)
            : base(message)
        {
            Row = row;
            FieldName = fieldName;
            ChildType = childType;
            ObjectCode = UdoType;
        }

        protected UDOFormulaException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        #endregion
    }
}
