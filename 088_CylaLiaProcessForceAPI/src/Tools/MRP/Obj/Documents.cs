/*
 * MRP document model: an IDoc header linked to parent and child documents and holding its lines,
 * and IDocLine lines that are IItem values with quantities, dates, links and entities. A line
 * reaches its header through Header and keeps current dimension values beside separate values to
 * save.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>
    /// ParentDocuments, ChildDocuments and Lines are get-only, so callers add to these lists
    /// instead of assigning new ones.
    /// </summary>
    public interface IDoc
    {
        List<IDoc> ParentDocuments { get; }
        List<IDoc> ChildDocuments { get; }
        string CardCode { get; set; }
        int DocEntry { get; set; }
        string Key { get; set; }
        string DocType { get; }
        Source Source { get; set; }
        DateTime ReleaseDate { get; set; }
        bool Draft { get; set; }
        List<IDocLine> Lines { get; }
        int DocNum { get; set; }
        string IdentifierName { get; set; }
        string Address { get; set; }
        string InventoryUoM { get; set; }
        string InvntUoMCode { get; set; }
        string InvntUoMGroupName { get; set; }
        RecomendationArg CreationArguments { get; set; }
        ItemWhsKey CompareKey { get; set; }
    }

    public interface IDocLine : IItem
    {
        DateTime DueDate { get; set; }
        IDoc Header { get; }
        int LineNum { get; }
        int ParentLineNum { get; }
        Direction Direction { get; }
        bool IsConsumeForecast { get; set; }
        decimal DocumentQuantity { get; set; }
        decimal ConsumedQuantity { get; set; }
        /// <summary>
        /// OpenQuantity is get-only, while DocumentQuantity and ConsumedQuantity can be set.
        /// </summary>
        decimal OpenQuantity { get; }
        string WhsCode { get; set; }
        DateTime DemandDate { get; set; }
        /// <summary>
        /// Settable lists tying the line to its ILink allocations and IMRPEntity objects.
        /// </summary>
        IList<ILink> Links { get; set; }
        IList<IMRPEntity> Entities { get; set; }
        RecomendationArg CreationArguments { get; set; }
        /// <summary>
        /// This method will move each entity of this document line according to its demand
        /// but will check if we do not have to move it before period start
        /// </summary>
        /// <param name="startDate">Date of the start of period</param>
        /// <param name="endDate">Date of the end of the period</param>
        void Move(DateTime startDate, DateTime endDate);
        string Classification { get; set; }
        string Project { get; set; }
        string OcrCode { get; set; }
        string OcrCode2 { get; set; }
        string OcrCode3 { get; set; }
        string OcrCode4 { get; set; }
        string OcrCode5 { get; set; }
        /// <summary>
        /// Each dimension has a separate ...ToSave counterpart, so the value read and the value to
        /// write can differ.
        /// </summary>
        string ClassificationToSave { get; set; }
        string ProjectToSave { get; set; }
        string U_OcrCodeToSave { get; set; }
        string U_OcrCode2ToSave { get; set; }
        string U_OcrCode3ToSave { get; set; }
        string U_OcrCode4ToSave { get; set; }
        string U_OcrCode5ToSave { get; set; }
    }

    /// <summary>
    /// Item identity of code and revision; IDocLine extends it.
    /// </summary>
    public interface IItem
    {
        string ItemCode { get; set; }
        string Revision { get; set; }
    }
}
