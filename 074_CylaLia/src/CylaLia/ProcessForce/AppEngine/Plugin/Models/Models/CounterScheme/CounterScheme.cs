/*
 * Defines a counter scheme keyed by Code. It holds a type and value with a unit-of-measure type,
 * and switches for goods receipt and penalty QC tests with a penalty counter value. It also holds
 * a QC document kind and YesNoType switches for business partner, transaction type, item,
 * revision, test protocol, batch and serial.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CounterScheme
{
    public class CounterScheme : AppEngineUdo, ICloneable
    {
        [Key]
        public  string Code { get; set; }
        public  string Name { get; set; }
        /// <summary>
        /// Every enum field here is nullable, so null means unset rather than the enum's first
        /// member.
        /// </summary>
        public CounterSchemeType? U_Type { get; set; } 
        public  double? U_Value { get; set; }
        public CounterSchemeUoMType? U_UoMType { get; set; }
        public YesNoType? U_GoodsReceiptPo { get; set; } 
        public YesNoType? U_PenaltyQcTest { get; set; } 
        public double? U_PenaltyCounterVal { get; set; }
        public CounterSchemeQcDocument?  U_QcDocument { get; set; }
        public YesNoType? U_BusinessPartner { get; set; }
        public YesNoType? U_TransactionType { get; set; }
        public YesNoType? U_Item { get; set; } 
        public YesNoType? U_Revision { get; set; } 
        public YesNoType? U_TestProtocol { get; set; }
        public YesNoType? U_Batch { get; set; } 
        public YesNoType? U_Serial { get; set; } 
        public  string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (CounterScheme)this.MemberwiseClone();
        }
        public new CounterScheme Clone()
        {
            return (CounterScheme)this.MemberwiseClone();
        }
    }

}
