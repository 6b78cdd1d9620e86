/*
 * Finds manufacturing orders and relation rows linked to this order. GetExtendedRelationsParents
 * queries @CT_PF_OMAR for rows whose U_ChildDocEntry equals this DocEntry and loads each parent
 * order by key. GetExtendedRelations fills a new relation document from each row of a scheduling
 * query. Both walk their recordset RecordCount times, reading the current row and then calling
 * MoveNext.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Diagnostics;

using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;

using CylaLia.Core.DI.Database;
using PostSharp.Extensibility;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Any row whose order creation or GetByKey throws is dropped by the empty catch, so the
        /// list can hold fewer orders than there are matching rows.
        /// </summary>
        public List<IManufacturingOrder> GetExtendedRelationsParents()
        {
            var returnValue = new List<IManufacturingOrder>();
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OMAR";
            qm.SetSimpleResultFields("U_ParentDocEntry");
            qm.SetSimpleWhereFields("U_ChildDocEntry");
            // The using block disposes the recordset even if an exception escapes the loop.
            using (var rs = qm.ExecuteSimpleParameters(Token, DocEntry))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    try
                    {
                        var mo = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingOrder) as
                            IManufacturingOrder;
                        mo.GetByKey(rs.Fields.Item("U_ParentDocEntry").Value.ToString());
                        returnValue.Add(mo);
                    }
                    catch (Exception)
                    {
                    }

                    // MoveNext sits outside the try, so the loop still advances after a failed row
                    // instead of re-reading the same parent key.
                    rs.MoveNext();
                }
            }

            return returnValue;
        }
        
        /// <summary>
        /// Each relation object only has its eight fields set from the row, and no rows yields an
        /// empty list.
        /// </summary>
        public List<IManufacturingRelations> GetExtendedRelations()
        {
            var returnValue = new List<IManufacturingRelations>();
            // DocEntry is passed to the query as a string.
            using (var rs = Queries.Query.SchedulingQueries.GetExtendedRelations(this.Token, DocEntry.ToString()))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    IManufacturingRelations mr = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingRelations);
                    mr.U_ChildDocEntry = rs.Fields.Item("U_ChildDocEntry").Value;
                    mr.U_ChildLineNum = rs.Fields.Item("U_ChildLineNum").Value;
                    mr.U_ChildType = rs.Fields.Item("U_ChildType").Value;
                    mr.U_ItemCode = rs.Fields.Item("U_ItemCode").Value;
                    mr.U_Revision = rs.Fields.Item("U_Revision").Value;
                    mr.U_Quantity = rs.Fields.Item("U_Quantity").Value;
                    mr.U_ParentDocEntry = rs.Fields.Item("U_ParentDocEntry").Value;
                    mr.U_ParentLineNum = rs.Fields.Item("U_ParentLineNum").Value;
                    returnValue.Add(mr);
                    // Without this call, every pass would copy the first row again.
                    rs.MoveNext();
                }
            }

            return returnValue;
        }
    }
}
