/*
 * One resource row of a test protocol, holding a resource code with a validity window, a nullable
 * quantity and a warehouse code, keyed by U_LineNum inside the protocol's Resources list. Clone
 * copies every declared field one level deep.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    
    public class TestProtocolResources : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_RscCode { get; set; }

        /// <summary>
        /// Both validity dates are nullable and are not checked against each other.
        /// </summary>
        public DateTime? U_ValidFrom { get; set; }

        public DateTime? U_ValidTo { get; set; }

        public double? U_Quantity { get; set; }

        public string U_Remarks { get; set; }

        public string U_WhsCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (TestProtocolResources)MemberwiseClone();
        }

        public TestProtocolResources Clone()
        {
            return (TestProtocolResources)MemberwiseClone();
        }
    }
}
