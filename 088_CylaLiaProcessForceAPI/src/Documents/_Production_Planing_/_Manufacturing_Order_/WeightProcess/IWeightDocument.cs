/*
 * Declares a weighing document and its lines. The header ties to a manufacturing order through
 * U_MorEntry and to a resource line through U_BaseRscLineNum. Each IWeightDocumentLine records an
 * item's planned and weighed quantity along with batch, warehouse, bin and scale details. U_Status
 * on the header and U_LineStatus on each line are typed enums rather than strings.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "WeightDocument", ObjectCode = "CT_PF_WeightDocument", TableName = "@CT_PF_OWDC")]
    public interface IWeightDocument : IUDOBean
    {
        /// <summary>
        /// Unlike Team, the master key here is the int DocEntry, and Series is the only system
        /// field with a setter.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)] int DocEntry { get; }
        int DocNum { get; }
        int Period { get; }
        int Instance { get; }
        int Series { get; set; }
        string Handwrtten { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        string Status { get; }
        [AppEnginePropertyIgnore] DateTime CreateDate { get; }
        [AppEnginePropertyIgnore] DateTime CreateTime { get; }
        [AppEnginePropertyIgnore] DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore] DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore] string DataSource { get; }


        string U_Remarks { get; set; }
        WeightDocumentStatus U_Status { get; set; }
        int U_EmpID { get; set; }
        int U_BaseRscLineNum { get; set; }
        string U_Source { get; set; }
        int U_MorEntry { get; set; }
        string U_TerminalID { get; set; }

        IWeightDocumentLine Lines { get; }
    }
    /// <summary>
    /// The line type enumerates itself, so one instance is both the current line and the collection
    /// of lines; Lines on the header has no setter.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_WeightDocumentLine")]
    public interface IWeightDocumentLine : IUDOChildBean, IEnumerable<IWeightDocumentLine>
    {
        string U_ItemCode { get; set; }
        double U_PlannedQuantity { get; set; }
        int U_BaseLineNum { get; set; }
        double U_Qty { get; set; }
        int U_EmpID { get; set; }
        string U_BatchNumber { get; set; }
        string U_WhsCode { get; set; }
        string U_BinCode { get; set; }
        WeightDocumentLineStatus U_LineStatus { get; set; }
        string U_WeightScaleSerialNumber { get; set; }
        string U_WeightScaleName { get; set; }
        string U_Remarks { get; set; }
        double U_LastWeightTolerance { get; set; }
    }
}
