/*
 * One item row of a test protocol, holding an item code, a warehouse code, a nullable quantity and
 * a validity window, keyed by U_LineNum inside the protocol's Items list. Clone copies every
 * declared field one level deep.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    public class TestProtocolItems : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }


        public string U_ItemCode { get; set; }

        public string U_WhsCode { get; set; }


        /// <summary>
        /// A null quantity means no value was given, which is distinct from zero.
        /// </summary>
        public double? U_Quantity { get; set; }


        public DateTime? U_ValidFrom { get; set; }

        public DateTime? U_ValidTo { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (TestProtocolItems)MemberwiseClone();
        }

        public TestProtocolItems Clone()
        {
            return (TestProtocolItems)MemberwiseClone();
        }
    }
}
