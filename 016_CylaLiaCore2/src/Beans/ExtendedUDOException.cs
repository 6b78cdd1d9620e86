/*
 * An exception that records where a UDO failure happened: an object code, child type, field name
 * and row, alongside the usual message. The five-argument constructor fills all four values, while
 * the message-and-inner constructor leaves the strings null and the row zero. The properties stay
 * settable after construction.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Beans
{
    [Serializable()]
    public class ExtendedUDOException : Exception
    {
        /// <summary>
        /// Hiding each backing field from the debugger leaves only the matching public property
        /// shown when the exception is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string objectCode;
        public string ObjectCode
        {
            get { return objectCode; }
            set
            {
                this.objectCode = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string childType;
        public string ChildType
        {
            get { return childType; }
            set
            {
                this.childType = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string fieldName;
        public string FieldName
        {
            get { return fieldName; }
            set
            {
                this.fieldName = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int row;
        public int Row
        {
            get { return row; }
            set
            {
                this.row = value;
            }
        }

        // Constructor accepting a string message and an inner exception
        // that will be wrapped by this custom exception class:
        public ExtendedUDOException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// The UdoType argument is what ObjectCode returns.
        /// </summary>
        public ExtendedUDOException(string message, string UdoType, string childType, string fieldName, int row) : base(message)
        {
            this.Row = row;
            this.FieldName = fieldName;
            this.ObjectCode = UdoType;
            this.ChildType = childType;
        }
        // Protected constructor that is used for deserialization.
        protected ExtendedUDOException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
