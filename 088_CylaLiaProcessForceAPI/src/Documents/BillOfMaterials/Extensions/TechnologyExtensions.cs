/*
 * Extension methods for routing lines. ForceScheduleAndLock computes a manufacturing-order
 * resource line's effort for a quantity, lays its queue, setup, run and stock phases end to end on
 * the resource's calendar, writes the totals and dates back by reflection, and then freezes the
 * line. Each HasParent overload checks a bill-of-materials child line against the owning bill of
 * materials, matching key codes against the collection one level up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials.Extensions
{
    internal static class TechnologyExtensions
    {

        public static void ForceScheduleAndLock(this IManufacturingOrderRoutingOperationResources lineToReschedule, string Token, DateTime startDateTime, double Quantity)
        {
            try
            {
                Type tp = lineToReschedule.GetType();
                var line = lineToReschedule as ManufacturingOrderRoutingOperationResources;
                // Reflection finds CalculateResurceEffort on the concrete runtime type.
                // DeclaredOnly means an inherited method is not found, and a missing method leaves
                // GetMethod returning null. If the cast above fails, line is null and an instance
                // Invoke throws.
                var ret = tp.GetMethod("CalculateResurceEffort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly).Invoke(line, new object[] { Quantity });
                Type classTp = ret.GetType();

                // The effort result's properties are read by name and unboxed, so each must exist
                // on that type and hold a TimeSpan.
                TimeSpan QeueTime = (TimeSpan)GetValue(classTp, "QueueTime", ret);
                TimeSpan SetupTime = (TimeSpan)GetValue(classTp, "SetupTime", ret);
                TimeSpan RunTime = (TimeSpan)GetValue(classTp, "RunTime", ret);
                TimeSpan StockTime = (TimeSpan)GetValue(classTp, "StockTime", ret);


                var sch = new Schedule(Token, lineToReschedule.U_RscCode, new List<int>(), startDateTime) { ResourceInfinite = true };

                // Queue starts at the next working time but ends by plain addition. For example, a
                // 2 h queue always ends 2 h later even across non-working time. Setup then waits
                // for the next working time after that.
                var QStartDate = sch.GetNextWorkingTime(startDateTime);
                var QEndDate = QStartDate + QeueTime;

                var StartSetupDate = sch.GetNextWorkingTime(QEndDate);
                // GetFinish returns a nullable, and .Value throws when it has no result.
                var SetupEndDate = sch.GetFinish(StartSetupDate, SetupTime).Value;

                // The run starts exactly at setup end with no further working-time adjustment, and
                // stock likewise follows the run by plain addition.
                var ProductionStartDate = SetupEndDate;
                var ProductionEndDate = sch.GetFinish(ProductionStartDate, RunTime).Value;

                var StockStartDate = ProductionEndDate;
                var StockEndDate = StockStartDate + StockTime;

                // Setters are found on the concrete type with DeclaredOnly, so each property must
                // be declared there, and each value's type must fit the property.
                setValue(tp, "U_QueueTotal", lineToReschedule, QeueTime);
                setValue(tp, "U_SetupTotal", lineToReschedule, SetupTime);
                setValue(tp, "U_RunTotal", lineToReschedule, RunTime);
                setValue(tp, "U_StockTotal", lineToReschedule, StockTime);

                setValue(tp, "U_QueueStartDate", lineToReschedule, QStartDate);
                setValue(tp, "U_QueueStartDate", lineToReschedule, QStartDate);
                setValue(tp, "U_QueueEndDate", lineToReschedule, QEndDate);
                setValue(tp, "U_QueueEndDate", lineToReschedule, QEndDate);

                setValue(tp, "U_SetupStartDate", lineToReschedule, StartSetupDate);
                setValue(tp, "U_SetupStartDate", lineToReschedule, StartSetupDate);
                setValue(tp, "U_SetupEndDate", lineToReschedule, SetupEndDate);
                setValue(tp, "U_SetupEndDate", lineToReschedule, SetupEndDate);

                setValue(tp, "U_RunStartDate", lineToReschedule, ProductionStartDate);
                setValue(tp, "U_RunStartDate", lineToReschedule, ProductionStartDate);
                setValue(tp, "U_RunEndDate", lineToReschedule, ProductionEndDate);
                setValue(tp, "U_RunEndDate", lineToReschedule, ProductionEndDate);

                setValue(tp, "U_StockStartDate", lineToReschedule, StockStartDate);
                setValue(tp, "U_StockStartDate", lineToReschedule, StockStartDate);
                setValue(tp, "U_StockEndDate", lineToReschedule, StockEndDate);
                setValue(tp, "U_StockEndDate", lineToReschedule, StockEndDate);

                setValue(tp, "U_Qty", lineToReschedule, Quantity);

                // Freeze is set only after every field write succeeds. An exception part way
                // through leaves earlier fields already written and the line unfrozen.
                lineToReschedule.U_Freeze = YesNoType.Yes;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up a declared instance property of any visibility and returns its boxed value. An
        /// unknown name makes GetProperty return null, so the call throws.
        /// </summary>
        private static object GetValue(Type tp, string propertyName, object objectToFill)
        {
            return tp.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance).GetValue(objectToFill);
        }

        private static void setValue(Type tp, string propertyName, object objectToFill, object value)
        {
            tp.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance).SetValue(objectToFill, value);
        }

        /// <summary>
        /// The child is cast to ChildBeans to reach its owning bill of materials. An operation has
        /// a parent when any routing shares its routing code.
        /// </summary>
        internal static bool HasParent(this IBillOfMaterialRoutingOperations operationLineToCheck)
        {
            return ((operationLineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).Routings.Any(p => p.U_RtgCode == operationLineToCheck.U_RtgCode);
        }

        /// <summary>
        /// A resource's parent is the operation matching all three codes: routing, routing
        /// operation and operation.
        /// </summary>
        internal static bool HasParent(this IBillOfMaterialRoutingOperationResources LineToCheck)
        {
            return ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).RoutingOperations.Any(p => p.U_RtgCode == LineToCheck.U_RtgCode && p.U_RtgOprCode == LineToCheck.U_RtgOprCode && p.U_OprCode == LineToCheck.U_OprCode);
        }

        internal static bool HasParent(this IBillOfMaterialRoutingOperationInputOutput LineToCheck)
        {
            return ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).RoutingOperations.Any(p => p.U_RtgCode == LineToCheck.U_RtgCode && p.U_RtgOprCode == LineToCheck.U_RtgOprCode && p.U_OprCode == LineToCheck.U_OprCode);
        }

        /// <summary>
        /// Input/output properties need an input/output line matching four codes, the last being
        /// the input/output operation code.
        /// </summary>
        internal static bool HasParent(this IBillOfMaterialRoutingOperationInputOutputProperties LineToCheck)
        {
            return ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).RoutingsOperationInputOutput.Any(p => p.U_RtgCode == LineToCheck.U_RtgCode && p.U_RtgOprCode == LineToCheck.U_RtgOprCode && p.U_OprCode == LineToCheck.U_OprCode && p.U_IOOprCode == LineToCheck.U_IOOprCode);
        }

        /// <summary>
        /// The resource code is compared as the resource's U_RtgOprRscCode against this line's
        /// U_RtOpRscCode.
        /// </summary>
        internal static bool HasParent(this IBillOfMaterialRoutingOperationResourceProperties LineToCheck)
        {
            return ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).RoutingOperationResources.Any(p => p.U_RtgCode == LineToCheck.U_RtgCode && p.U_RtgOprCode == LineToCheck.U_RtgOprCode && p.U_OprCode == LineToCheck.U_OprCode && p.U_RtgOprRscCode == LineToCheck.U_RtOpRscCode);
        }

        internal static bool HasParent(this IBillOfMaterialRoutingOperationProperties LineToCheck)
        {
            return ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial).RoutingOperations.Any(p => p.U_RtgCode == LineToCheck.U_RtgCode && p.U_RtgOprCode == LineToCheck.U_RtgOprCode && p.U_OprCode == LineToCheck.U_OprCode);
        }

        internal static bool HasParent(this IBillOfMaterialRoutingOperationRelations LineToCheck)
        {
            var parent = ((LineToCheck as ChildBeans).BaseUdo as IBillOfMaterial);

            // A relation with a phantom item code counts as having a parent without any line
            // lookup.
            if (string.IsNullOrEmpty(LineToCheck.U_PhantomItemCode) == false)
                return true;

            // Otherwise both the base line and the parent operation line must match operation line
            // numbers. If the base line is absent, the result is false.
            if (parent.RoutingOperations.Any(p => p.U_LineNum == LineToCheck.U_BaseLine))
                return parent.RoutingOperations.Any(p => p.U_LineNum == LineToCheck.U_POprLine);

            return false;
        }

    }
}
