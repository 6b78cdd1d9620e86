/*
 * Extends a manufacturing order's routing-operation resource row with actual-time values and
 * completed-time lookups. The U_Act* properties read and write entries of the shared
 * FieldDictionary by key. The Compleated*Time getters run a completed-time query for this row's
 * order, line and resource, each with its own one-letter type code. The Operation*Time properties
 * format the stored totals as hours:minutes:seconds, and ParentOperation links the row back to its
 * routing operation through the owning order.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        [Log]
        public new bool Clean(bool recurrentlyAll = false)
        {
            // Only Information is cleared (as for the bill of materials resources); the row's
            // fields stay. recurrentlyAll has no effect here.
            var retVal = true;
            Information = null;
            // Always reports success.
            return retVal;
        }

        #region Actual
        /// <summary>
        /// Each accessor goes straight to FieldDictionary under its own key, so a key missing from
        /// it fails on both get and set.
        /// </summary>
        public double U_ActRun { get => FieldDictionary["U_ActRun"].Value; set => FieldDictionary["U_ActRun"].Value = value; }
        public double U_ActSetup { get => FieldDictionary["U_ActSetup"].Value; set => FieldDictionary["U_ActSetup"].Value = value; }
        public double U_ActQueue { get => FieldDictionary["U_ActQueue"].Value; set => FieldDictionary["U_ActQueue"].Value = value; }
        public double U_ActStock { get => FieldDictionary["U_ActStock"].Value; set => FieldDictionary["U_ActStock"].Value = value; }
        public double U_ActCost { get => FieldDictionary["U_ActCost"].Value; set => FieldDictionary["U_ActCost"].Value = value; }
        public double U_PlannedQty { get => FieldDictionary["U_PlannedQty"].Value; set => FieldDictionary["U_PlannedQty"].Value = value; }
        /// <summary>
        /// Looked up again on every read from the resource code; nothing is cached here.
        /// </summary>
        public string ResourceName => ItemUtils.Technology.GetResourceName(this.Token, U_RscCode);

        #endregion Actual

        #region Basic Data

        /// <summary>
        /// Direct cast, so an owner that is not a ManufacturingOrder throws InvalidCastException
        /// instead of giving null.
        /// </summary>
        private IManufacturingOrder MOR => (ManufacturingOrder)BaseUdo;

        /// <summary>
        /// Matches on both routing code and operation code. Gives null when no operation matches,
        /// and the first one when several do.
        /// </summary>
        internal IManufacturingOrderRoutingOperations ParentOperation => MOR.RoutingOperations.FirstOrDefault(p => p.U_RtgCode == this.U_RtgCode && p.U_RtgOprCode == this.U_RtgOprCode);

        #endregion Basic Data

        [Log]
        public new IEnumerator<IManufacturingOrderRoutingOperationResources> GetEnumerator()
        {
            // The non-generic enumerator below forwards here, so both walk the rows the same way.
            return new ChildBeansEnum<IManufacturingOrderRoutingOperationResources>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public TimeSpan CompleatedQueueTime
        {
            [Log]
            get
            {
                // The first column is read as whole seconds and must come back as a boxed int, or
                // the unboxing cast throws. The recordset is disposed as soon as it is read.
                using (var rset = Query.TechnologyQueries.GetCompleatedTime(Token, MOR.DocEntry, U_LineNum, "Q", U_RscCode))
                {
                    return TimeSpan.FromSeconds((int)rset.Fields.Item(0).Value);
                }
            }
        }

        public TimeSpan CompleatedRunTime
        {
            [Log]
            get
            {
                using (var rset = Query.TechnologyQueries.GetCompleatedTime(Token, MOR.DocEntry, U_LineNum, "R", U_RscCode))
                {
                    return TimeSpan.FromSeconds((int)rset.Fields.Item(0).Value);
                }
            }
        }

        public TimeSpan CompleatedSetupTime
        {
            [Log]
            get
            {
                // Setup time is queried with "L", not a letter taken from its name.
                using (var rset = Query.TechnologyQueries.GetCompleatedTime(Token, MOR.DocEntry, U_LineNum, "L", U_RscCode))
                {
                    return TimeSpan.FromSeconds((int)rset.Fields.Item(0).Value);
                }
            }
        }

        public TimeSpan CompleatedStockTime
        {
            [Log]
            get
            {
                using (var rset = Query.TechnologyQueries.GetCompleatedTime(Token, MOR.DocEntry, U_LineNum, "S", U_RscCode))
                {
                    return TimeSpan.FromSeconds((int)rset.Fields.Item(0).Value);
                }
            }
        }

        /// <summary>
        /// Days are folded into the hour part, so totals over a day do not wrap: 1 day, 2 h, 3 min,
        /// 4 s gives "26:03:04". Minutes and seconds are padded to two digits; hours are not.
        /// </summary>
        public string OperationTotalTime { get => $"{U_TotalSeconds.Days * 24 + U_TotalSeconds.Hours}:{U_TotalSeconds.Minutes:D2}:{U_TotalSeconds.Seconds:D2}"; }
        public string OperationRunTime { get => $"{U_RunTotal.Days * 24 + U_RunTotal.Hours}:{U_RunTotal.Minutes:D2}:{U_RunTotal.Seconds:D2}"; }
        public string OperationSetupTime { get => $"{U_SetupTotal.Days * 24 + U_SetupTotal.Hours}:{U_SetupTotal.Minutes:D2}:{U_SetupTotal.Seconds:D2}"; }
        public string OperationStockTime { get => $"{U_StockTotal.Days * 24 + U_StockTotal.Hours}:{U_StockTotal.Minutes:D2}:{U_StockTotal.Seconds:D2}"; }
        public string OperationQueueTime { get => $"{U_QueueTotal.Days * 24 + U_QueueTotal.Hours}:{U_QueueTotal.Minutes:D2}:{U_QueueTotal.Seconds:D2}"; }
    }
}
