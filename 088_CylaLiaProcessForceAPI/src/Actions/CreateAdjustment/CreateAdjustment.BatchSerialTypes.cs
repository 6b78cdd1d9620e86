/*
 * Helper members for the adjustment action. They map an operation type code to an adjustment kind
 * and reset the per-run collections after a run. They also hold filter predicates that compare
 * document records with OperEntry, classes that carry batch and serial details per line, a price
 * lookup in OINM, and a lookup of an item's G/L method as text. The predicates can be used as
 * filters over DocumentsRecord collections, and CleanUp clears the state that the other partial
 * parts fill.
 */
using System;
using System.Collections.Generic;

using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.AdjustmentEnums;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        /// <summary>
        /// Only "59" and "60" are recognised. Any other string, including null, yields
        /// AdjustmentType.Null, so callers can test for Null instead of catching an exception.
        /// </summary>
        internal AdjustmentType GetOperType(string operType)
        {
            switch (operType)
            {
                case "59": return AdjustmentType.GoodsReceipt;
                case "60": return AdjustmentType.GoodsIssue;
                default: return AdjustmentType.Null;
            }
        }
        /// <summary>
        /// The first four fields are dropped by setting them to null, while documentNumbers and
        /// bsNumbers are emptied in place. Clear requires those two to be non-null when this runs.
        /// </summary>
        private void CleanUp()
        {
            documentsCollection = null;
            documentsToAdjust = null;
            serialNumbers = null;
            batchNumbers = null;
            documentNumbers.Clear();
            bsNumbers.Clear();
            uniqueSerialNo = BoUniqueSerialNumber.usn_None;
        }
        private void DisplaySuccessMessage()
        {
            CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_MANUFACTURING_ORDER_ADJUSTMENTS_SUCCESS", SAPbouiCOM.BoMessageTime.bmt_Medium, false);
        }

        /// <summary>
        /// Compares the record's own OperationEntry with OperEntry. It gives the same result as
        /// MatchesOperationEntry.
        /// </summary>
        private bool MatchesOperation(DocumentsRecord e)
        {
            return e.OperationEntry == OperEntry;
        }

        /// <summary>
        /// Compares the record's BaseOperationEntry with OperEntry. It gives the same result as
        /// MatchesBaseOperationEntry.
        /// </summary>
        private bool MatchesBaseOperation(DocumentsRecord e)
        {
            return e.BaseOperationEntry == OperEntry;
        }

        private bool MatchesOperationEntry(DocumentsRecord e)
        {
            return e.OperationEntry == OperEntry;
        }

        private bool MatchesBaseOperationEntry(DocumentsRecord e)
        {
            return e.BaseOperationEntry == OperEntry;
        }

        /// <summary>
        /// Because of short-circuiting, lines whose U_IssueType is "M" return false without the
        /// stock-item query. Other lines return true only when ItemUtils reports that the item is
        /// not a stock item.
        /// </summary>
        private bool IsNonStockIssueLine(Documents.ManufacturingOrder.IManufacturingOrderItems p)
        {
            return p.U_IssueType != "M" && !ItemUtils.IsStockItem(Token, p.U_ItemCode);
        }

        internal sealed class SerialNumber
        {
            #region Properties

            public int BaseLineNumber { get; set; }
            public string BatchID { get; set; }
            public DateTime ExpiryDate { get; set; }
            public string InternalSerialNumber { get; set; }
            public string Location { get; set; }
            public DateTime ManufacturingDate { get; set; }
            public string ManufacturerSerialNumber { get; set; }
            public string Notes { get; set; }
            public DateTime ReceptionDate { get; set; }
            public int SystemSerialNumber { get; set; }
            public DateTime WarrantyEnd { get; set; }
            public double Quantity { get; set; }
            public DateTime WarrantyStart { get; set; }

            #endregion
        }

        /// <summary>
        /// Bins holds quantities keyed by an integer and is created in the constructor, so entries
        /// can be added without a null check.
        /// </summary>
        internal sealed class BatchNumber
        {
            #region Properties

            public DateTime AddmisionDate { get; set; }
            public int BaseLineNumber { get; set; }
            public string BatchNum { get; set; }
            public DateTime ExpiryDate { get; set; }
            public string InternalSerialNumber { get; set; }
            public string Location { get; set; }
            public string ManufacturerSerialNumber { get; set; }
            public DateTime ManufacturingDate { get; set; }
            public string Notes { get; set; }
            public double Quantity { get; set; }
            public double _quantity { get; set; }
            public Dictionary<int, double> Bins { get; set; }
            #endregion

            public BatchNumber()
            {
                Bins = new Dictionary<int, double>();
            }
        }


        internal sealed partial class BatchSerialNumbers
        {
            /// <summary>
            /// Both maps are keyed by LineInfo. The batches and serials of one line live in
            /// separate lists under the same key.
            /// </summary>
            private Dictionary<LineInfo, List<BatchNumber>> AllBatches { get; set; }
            private Dictionary<LineInfo, List<SerialNumber>> AllSerials { get; set; }

            public BatchSerialNumbers()
            {
                AllSerials = new Dictionary<LineInfo, List<SerialNumber>>();
                AllBatches = new Dictionary<LineInfo, List<BatchNumber>>();
            }
            public void Clear()
            {
                AllBatches.Clear();
                AllSerials.Clear();
            }
        }

        /// <summary>
        /// Reads Price from OINM rows whose CreatedBy, TransType and DocLineNum equal docEntry,
        /// transType and lineNum, in that order of parameters.
        /// </summary>
        protected double GetPriceFromBaseDocument(string transType, int docEntry, int lineNum)
        {
            double retVal = 0;

            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "OINM";
            qm.SetSimpleResultFields(new string[] { "Price" });
            qm.SetSimpleWhereFields(new string[] { "CreatedBy", "TransType", "DocLineNum" });

            using (var rs = qm.ExecuteSimpleParameters(Token, new object[] { docEntry, transType, lineNum }))
            {
                // When several rows match, the loop overwrites retVal each time, so the last row
                // read wins. With no rows the result stays 0.
                if (rs.RecordCount > 0)
                {
                    rs.MoveFirst();

                    while (!rs.EoF)
                    {
                        retVal = (double)rs.Fields.Item(0).Value;
                        rs.MoveNext();
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the item from the company's business objects. If the key exists, the item's
        /// BoGLMethods value is mapped to GLMethod and returned as its enum name, for example
        /// "Warehouse". An unknown item code gives an empty string.
        /// </summary>
        protected String GetGLMethod(string itemCode)
        {
            Items oItem = (Items)CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);
            if (oItem.GetByKey(itemCode))
            {
                GLMethod GLMetod = GetGLMethod(oItem.GLMethod);
                return GLMetod.ToString();
            }
            else
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oItem);
                return String.Empty;
            }
        }

       

        /// <summary>
        /// Only the warehouse and item-level values have their own cases. Every other BoGLMethods
        /// value falls to ItemGroup.
        /// </summary>
        private GLMethod GetGLMethod(BoGLMethods glMetod)
        {
            switch (glMetod)
            {
                case BoGLMethods.glm_WH:
                    return GLMethod.Warehouse;
                case BoGLMethods.glm_ItemLevel:
                    return GLMethod.ItemLevel;
                default:
                    return GLMethod.ItemGroup;
            }
        }
    }
}
