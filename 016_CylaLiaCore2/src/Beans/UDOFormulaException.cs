/*
 * Defines an exception that records where a formula failed (object code, child type, field name
 * and row), all set together by the five-argument constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Beans
{
    [Serializable]
    public class UDOFormulaException : Exception
    {
        public string ObjectCode { get; set; }
        public string ChildType { get; set; }
        public string FieldName { get; set; }
        public int Row { get; set; }
        public UDOFormulaException() : base() { }

        public UDOFormulaException(string message) : base(message) { }

        public UDOFormulaException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// The UdoType argument is stored in ObjectCode; the other constructors leave these strings
        /// null and Row at zero.
        /// </summary>
        public UDOFormulaException(string message, string UdoType, string childType, string fieldName, int row) : base(message)
        {
            Row = row;
            FieldName = fieldName;
            ObjectCode = UdoType;
            ChildType = childType;
        }

        protected UDOFormulaException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
