/*
 * Holds one weighing line of a WeightDocument, pairing a planned quantity with a weighed U_Qty for
 * an item, batch, warehouse and bin, and recording the scale used, a line status and a tolerance
 * value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess
{
    public class WeightDocumentLine : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        public double? U_PlannedQuantity { get; set; }

        public int? U_BaseLineNum { get; set; }

        public double? U_Qty { get; set; }

        public int? U_EmpID { get; set; }

        public string U_BatchNumber { get; set; }

        public string U_WhsCode { get; set; }

        public string U_BinCode { get; set; }

        public WeightDocumentLineStatus? U_LineStatus { get; set; }

        public string U_WeightScaleSerialNumber { get; set; }

        public string U_WeightScaleName { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// A plain nullable double; nothing in this class applies it to U_Qty or U_PlannedQuantity.
        /// </summary>
        public double? U_LastWeightTolerance { get; set; }

        /// <summary>
        /// The line number key is read-only for consumers and needs to be unique only within the
        /// parent document's Lines list.
        /// </summary>
        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (WeightDocumentLine)this.MemberwiseClone();
        }

        public WeightDocumentLine Clone()
        {
            return (WeightDocumentLine)this.MemberwiseClone();
        }
    }
}
