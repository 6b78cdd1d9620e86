/*
 * Signals a problem at a specific spot in a user-defined object, carrying its object code, child
 * type, field name and row. Only the five-argument constructor fills these in; the other
 * constructors leave the strings null and Row at zero.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    [Serializable]
    public class ExtendedUDOException : Exception
    {
        #region Properties

        public string ObjectCode { get; set; }

        public string ChildType { get; set; }

        public string FieldName { get; set; }

        public int Row { get; set; }

        #endregion

        #region Constructor

        public ExtendedUDOException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The UdoType argument is stored in ObjectCode, and the message goes to the base exception
        /// with no inner exception.
        /// </summary>
        public ExtendedUDOException(string message, string UdoType, string childType, string fieldName,
            int row) : base(message)
        {
            Row = row;
            FieldName = fieldName;
            ChildType = childType;
            ObjectCode = UdoType;
        }

        protected ExtendedUDOException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
