/*
 * Issues catch-weight boxes for the lines of a document. Execute hands SaveNewBox to a
 * CatchWeightRecalculator, which calls it back for each box to persist. SaveNewBox adds a box
 * record through the CT_CW_OBTN object and looks up its DocEntry. It then writes register log
 * entries: an inflow with status 1, plus an equal negative outflow with status 0 unless the box
 * keeps its quantity. BeforeExecute rescales sub-line quantities by the material's NumPerMsr for
 * one transaction type.
 */
using System.Collections.Generic;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.BusinessObjects.CatchWeight;

namespace CylaLia.Base.CatchWeight
{
    public class CatchWeightIssue : CatchWeightDocument
    {
        List<SimpleBusinessItem> boxesToSkipInResult = new List<SimpleBusinessItem>();
        List<SimpleBusinessItem> boxesToSkipInResultWhole = new List<SimpleBusinessItem>();

        public CatchWeightIssue(WMSConnection conn, BusinessItem value, string baseDocType) : base(conn, value,
            baseDocType)
        {
        }

        public int SaveNewBox(WMSConnection conn, SimpleBusinessItem boxToSave, SubBusinessItemContainer line,
            bool restBox = false)
        {
            // A zero-quantity box is skipped entirely, with no record and no log, and the caller
            // receives 0 instead of a DocEntry.
            if (boxToSave.Header.GetValue<double>("Quantity") == 0)
            {
                return 0;
            }

            string itemCode = line["ItemCode"];
            string whsCode = line["WhsCode"];
            // -1 stands in for a line without a base document and is passed on unchanged to the
            // log.
            int baseDocEntry = line.GetValue("BaseDocEntry", -1);
            int baseDocLineNum = line.GetValue("BaseDocLineNum", -1);


            var boxUDO = CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;
            

            var creationQty = boxToSave.Header.GetValue<double>("Quantity");

            // Only a rest box heavier than the item's rest margin keeps its quantity. With a
            // margin of 0.5, a rest box of 2.0 stays at 2.0, while one of 0.3 becomes 0.
            creationQty = restBox && creationQty > CatchWeightManager.Manager.GetRestMarginForItem(conn, itemCode)
                ? boxToSave.Header.GetValue<double>("Quantity")
                : 0;

             boxUDO.U_ItemCode = itemCode;
             boxUDO.U_WhsCode = whsCode;
             boxUDO.U_DistNumber = boxToSave.Header["DistNumber"];
             boxUDO.U_Quantity = creationQty;
             // Status 1 marks a box that still holds stock, and 0 marks an emptied one.
             boxUDO.U_Status = creationQty > 0 ? 1 : 0;
             boxUDO.Add();
             // The DocEntry is read back by the new Code after Add, so the log entries can
             // reference the created box.
             int docEntry = CatchWeightManager.Manager.GetBoxDocEntry(conn, boxUDO.Code);
            
            // Only a rest box above the margin logs a lone inflow. Every other case logs the
            // inflow and its negation, netting to zero to match a box saved with quantity 0.
            if (restBox)
            {
                if (creationQty > 0)
                {
                    CatchWeightRegisterLog.Execute(conn, docEntry, baseDocEntry, BaseDocType, baseDocLineNum, itemCode, whsCode,
                        boxToSave.Header["DistNumber"],
                        boxToSave.Header["Quantity"], 1);
                }
                else
                {
                    CatchWeightRegisterLog.Execute(conn, docEntry, baseDocEntry, BaseDocType, baseDocLineNum, itemCode, whsCode,
                        boxToSave.Header["DistNumber"],
                        boxToSave.Header["Quantity"], 1);
                    CatchWeightRegisterLog.Execute(conn, docEntry, baseDocEntry, BaseDocType, baseDocLineNum, itemCode, whsCode,
                        boxToSave.Header["DistNumber"],
                        -boxToSave.Header["Quantity"], 0);
                }
            }
            else
            {
                CatchWeightRegisterLog.Execute(conn, docEntry, baseDocEntry, BaseDocType, baseDocLineNum, itemCode, whsCode,
                    boxToSave.Header["DistNumber"],
                    boxToSave.Header["Quantity"], 1);
                CatchWeightRegisterLog.Execute(conn, docEntry, baseDocEntry, BaseDocType, baseDocLineNum, itemCode, whsCode,
                    boxToSave.Header["DistNumber"],
                    -boxToSave.Header["Quantity"], 0);
            }

            return docEntry;
        }

        public override void Execute()
        {
            // SaveNewBox is passed as a delegate, so the recalculator decides when and how often
            // boxes are saved.
            new CatchWeightRecalculator(TransactionWMS, _conn, BusinessItem).Execute(SaveNewBox);
        }

        void BeforeExecute()
        {
            if (TransactionWMS==TransactionWMS.IssueNegativeProductionRecivcing)
            {
                foreach (SubBusinessItemContainer material in BusinessItem.Childs[0].Properties)
                {
                    string matItemCode = material["ItemCode"];
                    double mNumPerMsr = material["NumPerMsr"];
                    foreach (SubBusinessItemContainer subLine in material.SubLines)
                    {
                        // Scales quantities in place, so 3 with NumPerMsr 12 becomes 36. Running
                        // this twice would scale twice.
                        subLine["Quantity"] *= mNumPerMsr;
                    }
                }
            }
            
        }
    }
}
