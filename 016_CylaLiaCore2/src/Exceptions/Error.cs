/*
 * Holds one error or warning as an optional numeric code, a message text and a warning flag, with
 * constructors that fill in whichever of these the caller leaves out.
 */
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Exceptions
{
    /// <summary>
    /// PostSharp logging is applied to the public and internal members here and carried over to
    /// derived classes.
    /// </summary>
    [Log(AttributeInheritance = MulticastInheritance.Multicast, AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Internal)]
    public  class Error
    {
     public int? Code { get; set; }
     public string Message { get; set; }
     public bool IsWarning { get; set; }
        /// <summary>
        /// Message starts empty rather than null.
        /// </summary>
        public Error()
        {
            Code = default(int?);
            IsWarning = false;
            Message = "";
        }
        public Error( string message)
        {
            Code = default(int?);
            IsWarning = false;
            Message = message;
        }

        public Error(int? code, string message)
        {
            Code = code;
            Message = message;
            IsWarning = false;
        }
        /// <summary>
        /// Only this constructor can mark the entry as a warning.
        /// </summary>
        public Error(int? code, string message, bool iswarning)
        {
            Code = code;
            IsWarning = iswarning;
            Message = message;
        }
    }
}
