/*
 * Plain exception type for an invalid run rate in bill of materials code; it adds no data and only
 * forwards message and inner exception to Exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions
{
    [Serializable]
    public class RunRateNotValidValueException : Exception
    {
        public RunRateNotValidValueException()
        {
        }
        public RunRateNotValidValueException(string message) : base(message)
        {

        }

        public RunRateNotValidValueException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
    
}
