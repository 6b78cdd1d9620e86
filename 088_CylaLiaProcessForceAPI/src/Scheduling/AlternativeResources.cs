/*
 * Moves one routing resource line of a manufacturing order to another resource and reschedules the
 * order. It first checks the order status, checks that the new resource exists in the order's bill
 * of material, and checks the status of the chosen line. Any failed check adds an Error to the
 * returned Result and stops before the order changes. Related orders can be scheduled together
 * with it, and all other orders in the database can be marked as excluded from scheduling. Every
 * order the scheduler returns is then saved with Update.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public static class AlternativeResources
    {
        /// <summary>
        /// Loads the order by DocEntry and hands it to the ref overload, so the caller gets only
        /// the Result and not the changed order object.
        /// </summary>
        public static Result ChangeResourceToAlternativeAndReschedule(string Token, string moDocEntry, int moRscLineNum, string newResourceCode, bool scheduleRelatedMO,
            bool scheduleWithExlcudedDatabase)
        {
            IManufacturingOrder mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
            mo.GetByKey(moDocEntry);
            Result result = ChangeResourceToAlternativeAndReschedule(Token, ref mo, moRscLineNum, newResourceCode, scheduleRelatedMO, scheduleWithExlcudedDatabase);

            return result;
        }

        /// <summary>
        /// Returns a Result that holds errors instead of throwing: both check failures and any
        /// caught exception come back as Error entries. The order passed by ref is changed in
        /// memory from the resource assignment on, even if scheduling fails later.
        /// </summary>
        public static Result ChangeResourceToAlternativeAndReschedule(string Token, ref IManufacturingOrder mo, int moRscLineNum, string newResourceCode, bool scheduleRelatedMO,
            bool scheduleWithExlcudedDatabase)
        {
            string resCode = newResourceCode;
            Result result = new Result();
            try
            {
                if (mo.U_Status != ManufacturingOrderStatus.Released &&
                    mo.U_Status != ManufacturingOrderStatus.Started &&
                    mo.U_Status != ManufacturingOrderStatus.Scheduled)
                {
                    result.Add(new Error("Manufacturing Order status doesn't allow to change resource."));
                    return result;
                }
                IBillOfMaterial iBillOfMaterial = (IBillOfMaterial) UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);

                // Looks up the bill of material's Code in @CT_PF_OBOM by matching the order's item
                // code and revision.
                var BOMDocEntry = QueryManager.ExecuteSimpleQuery<string>(
                    Token,
                    "@CT_PF_OBOM",
                    "Code",
                    new[] { "U_ItemCode","U_Revision"},
                    new[] { mo.U_ItemCode, mo.U_Revision}
                );

                iBillOfMaterial.GetByKey(BOMDocEntry);
                if (!iBillOfMaterial.RoutingOperationResources.Any((IBillOfMaterialRoutingOperationResources x) => x.U_RscCode == resCode))
                {
                    result.Add(new Error("Resource is not present in Bill of Material."));

                    return result;
                }
                bool resFound = true;
                // Leaves the line cursor on the row whose U_LineNum matches, because the status
                // check and the assignment below act on that current row. Example: for lines
                // numbered 0, 1, 2 and moRscLineNum 1, the loop breaks at i=1. For moRscLineNum 5,
                // resFound becomes false at i=2. With no lines the loop does not run and resFound
                // stays true, so only the IsRowFilled condition can reject that case.
                for (int i = 0; i < mo.RoutingOperationResources.Count; i ++ )
                {
                    mo.RoutingOperationResources.SetCurrentLine(i);
                    if (mo.RoutingOperationResources.U_LineNum == moRscLineNum)
                        break;
                    if (i == mo.RoutingOperationResources.Count - 1)
                        resFound = false;
                }
                if (!resFound || !(mo.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).IsRowFilled())
                {
                    result.Add(new Error("Resource not found."));

                    return result;
                }
                ScheduleManager.FillReceiptedQtyOnMor(ref mo);
                if (((ManufacturingOrderRoutingOperationResources) mo.RoutingOperationResources).Status != TaskStatus.Opened &&
                    ((ManufacturingOrderRoutingOperationResources) mo.RoutingOperationResources).Status != TaskStatus.Assigned)
                {
                    result.Add(new Error("Resource status doesn't allow to change it."));

                    return result;
                }
                // Writes to the row the search loop selected.
                mo.RoutingOperationResources.U_RscCode = resCode;
                List<IManufacturingOrder> mors = new List<IManufacturingOrder>();
                MultiScheduleParameters multiScheduleParameterse = new MultiScheduleParameters(Token);
                ScheduleManager scheduleManager = new ScheduleManager(Token);
                // The edited order goes into the input list first, ahead of any related orders.
                multiScheduleParameterse.InputList.Add(mo);
                if (scheduleRelatedMO)
                {
                    var morDocEntries = ((ManufacturingOrder) mo).GetListOfMorsWithAllRelationsToCurrentMor();
                    // Removes the order's own DocEntry so it is not loaded and scheduled a second
                    // time.
                    morDocEntries.Remove(mo.DocEntry);
                    mors = BulkUdoConverter.GetBulkObjects<int, IManufacturingOrder>(Token, ObjectTypes.ManufacturingOrder, morDocEntries);
                    multiScheduleParameterse.InputList.AddRange(mors);
                }
                if (scheduleWithExlcudedDatabase)
                {
                    List<int> excludedDocEntries = new List<int>();
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OMOR";
                    queryManager.SetSimpleResultFields(new[] { "DocEntry" });
                    using (var rs = queryManager.ExecuteSimpleParameters(Token))
                    {
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            excludedDocEntries.Add(rs.Fields.Item("DocEntry").Value);
                            rs.MoveNext();
                        }
                    }
                    // Excludes every order in @CT_PF_OMOR except the related ones loaded above. If
                    // scheduleRelatedMO is false, mors is empty and every DocEntry read is
                    // excluded.
                    excludedDocEntries = excludedDocEntries.Except(mors.Select(x => x.DocEntry)).ToList();
                    scheduleManager.InsertDocEntriesToExcludedMORsDocEntry(excludedDocEntries);
                }
                var rc = scheduleManager.Schedule(multiScheduleParameterse);
                // Saves each order the scheduler returns.
                foreach (var mor in rc.Results)
                {
                    mor.Update();
                }
                return result;
                
            }
            catch (System.Exception e)
            {
                result.Add(new Error(e.Message));

                return result;
            }
        }
    }
}
