using System;
using System.Linq;

namespace CylaLia.Base.Tools.SSCC
{
    [Obsolete]
    public class SSCCDefinition
    {
        public string Code { get; set; }
        public string Extension { get; set; }
        /// <summary>
        /// Defines the company for which the SSCC is generated. This is given by GS1 organization.
        /// String must be composed with 0-9 digits, its length must be between 7-10, as it is also part
        /// of the SSCC.
        /// </summary>
        public string CompanyId { get; set; }
        /// <summary>
        /// Defines the serial number, that is unquie, or new for each SSCC.
        /// Is part of the SSCC, must be composed of 0-9 digits, with length between 6-9 digits.
        /// </summary>
        public string SerialReference { get; set; }


        /// <summary>
        /// Returns the SSCC definition Extension + Company + Serial reference, without the Check digit.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // String.Join treats a null part as empty. ValidateSSCCDefinition expects 17
            // characters in total, for example a 1-digit extension, a 7-digit company id and a
            // 9-digit serial reference.
            return String.Join("", new string[] { Extension, CompanyId, SerialReference });
        }


    }
}
