/*
 * Carries a line record of nullable base-document references, item, quantity, warehouse, date and
 * status values keyed by U_LineNum, and defines the status enum used by U_Status. Its two Clone
 * methods return the same shallow MemberwiseClone copy.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardSalesOrdersLines : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Being nullable, these numbers keep an unset value apart from 0, so a line can carry no
        /// base document.
        /// </summary>
        public int? U_BaseEntry { get; set; }
        public int? U_BaseLineNum { get; set; }
        public string U_BaseType { get; set; }
        public int? U_BaseDocNum { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public double? U_InvntQty { get; set; }
        public double? U_OpenInvntQty { get; set; }
        public double? U_SelectedQty { get; set; }
        public string U_WhsCode { get; set; }
        public string U_CardCode { get; set; }
        public DateTime? U_ShipDate { get; set; }
        public string U_Project { get; set; }
        /// <summary>
        /// Null means no status is set; because the enum starts at 1,
        /// default(MORWizardSalesOrderLineStatus) is 0, an unnamed value rather than Open.
        /// </summary>
        public MORWizardSalesOrderLineStatus? U_Status { get; set; }
        public DateTime? U_DelTime { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
        public ManufacturingOrderWizardSalesOrdersLines Clone()
        {
            return (ManufacturingOrderWizardSalesOrdersLines)this.MemberwiseClone();
        }
    }
}
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MORWizardSalesOrderLineStatus
    {
        Open = 1,
        Closed = 2
    }
}
