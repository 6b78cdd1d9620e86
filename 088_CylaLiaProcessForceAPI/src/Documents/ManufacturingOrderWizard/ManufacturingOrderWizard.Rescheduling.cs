/*
 * Reschedules a manufacturing order wizard's orders and generates its order tree.
 * RescheduleManufacturingOrders first pushes parent values onto the parent and indirect-parent
 * lines. It then builds the order dictionary and scheduling parameters, runs the schedule manager,
 * copies the resulting dates and statuses back onto the lines that are not Created, and saves.
 * GenerateManufacturingOrdersTree refuses to run while the wizard is generating or running.
 * Otherwise it either regenerates from the existing Created lines, or clears orders, relations and
 * links and reopens sources before generating from sources. Failures are recorded on the wizard
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : Core.UDOBean, IManufacturingOrderWizard
    {
        [PostSharp.Patterns.Diagnostics.Log]
        public void RescheduleManufacturingOrders(string Token)
        {
            // Progress budget: one unit for the start, one per line skipped as Created, half per
            // scheduled line, plus headroom; for example, 10 orders give 17.
            double maxProgress = Orders.Count * 1.5 + 2;
            InitializeProgress(nameof(RescheduleManufacturingOrders), Code, maxProgress);
            SetProgress(1);

            // Only lines flagged as parent or indirect parent take the parent values, before any
            // scheduling data is gathered.
            Orders
                .Where(o => o.U_IsParent == YesNoType.Yes || o.U_IsIndirectParent == YesNoType.Yes)
                .ToList()
                .ForEach(mor =>
                {
                    this.UpdateOrdersToParentValues(mor);
                });

            Dictionary<int, IManufacturingOrder> dManufacturingOrders;
            Scheduling.MultiScheduleParameters multiScheduleParameters;
            GetManufacturingOrders(Token, out dManufacturingOrders, out multiScheduleParameters);

            // Scheduling runs with UpdateLevelsAndInitialDates turned off, over the parameters
            // built just above.
            new Scheduling.ScheduleManager(Token) { UpdateLevelsAndInitialDates = false }.Schedule(multiScheduleParameters);

            // Lines still in Created status are excluded from write-back, so they keep their
            // current dates and status.
            List<IManufacturingOrderWizardOrders> lWryteList = Orders.Where(o => o.U_Status != MORWizardOrderStatus.Created).ToList();

            // Each excluded line advances progress by a full unit at once, matching its share of
            // the budget.
            SetProgress(GetActualProgressValue() + (Orders.Count - lWryteList.Count));

            foreach (IManufacturingOrderWizardOrders mo in lWryteList)
            {
                SetProgress(GetActualProgressValue() + 0.5);
                IManufacturingOrder loMO;
                // Lines are matched by U_LineNum; a line with no entry in the dictionary keeps its
                // old values and is not marked Scheduled.
                if (dManufacturingOrders.TryGetValue(mo.U_LineNum, out loMO))
                {
                    mo.U_PlannedStartDate = loMO.U_PlannedStartDate;
                    mo.U_PlannedStartTime = loMO.U_PlannedStartTime;
                    mo.U_PlannedEndDate = loMO.U_PlannedEndDate;
                    mo.U_PlannedEndTime = loMO.U_PlannedEndTime;

                    mo.U_RecommendedStartDate = loMO.U_RecommendationStartDate;
                    mo.U_RecommendedStartTime = loMO.U_RecommendationStartTime;
                    mo.U_RecommendedEndDate = loMO.U_RecommendationEndDate;
                    mo.U_RecommendedEndTime = loMO.U_RecommendationEndTime;
                    mo.U_OrderStatus = loMO.U_Status;
                    mo.U_SchedulingMtd = loMO.U_SchedulingMtd;
                    mo.U_Status = MORWizardOrderStatus.Scheduled;
                }
            }
            // One Update persists every line change made in the loop above.
            Update();
            SetProgress(maxProgress);
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public void GenerateManufacturingOrdersTree(string Token)
        {
            // These checks run before any state changes and outside the try below, so a rejected
            // call leaves the wizard untouched and the rejection reaches the caller.
            if (U_Status == MORWizardStatus.Generating)
            {
                throw new Exception("Wizard is currently generating orders. Operation forbidden.");
            }
            if (U_Status == MORWizardStatus.Running)
            {
                throw new Exception("Wizard is currently adding orders. Operation forbidden.");
            }
            try
            {

                // The configuration value is upper-cased before comparison, so both "y" and "Y"
                // select external mode.
                bool bExternal = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MOWizExternal").ToUpper().Equals("Y");
                bForceUpdate = true;

                if (Orders.Count > 0)
                {
                    // Any line still in Created status means regeneration from existing lines;
                    // otherwise everything is rebuilt from the sources.
                    if (Orders.Where(o => o.U_Status == MORWizardOrderStatus.Created).Count() > 0)
                    {
                        // The Generating status is saved before work starts, so another call hits
                        // the guard at the top and is rejected.
                        U_Status = MORWizardStatus.Generating;
                        U_IntGenReady = YesNoType.No;
                        this.Update();
                        ReGenerateMORs(Token);
                    }
                    else
                    {
                        //delete existing MORs and Links
                        for (int LineIndex = Orders.Count - 1; LineIndex >= 0; LineIndex--)
                        {
                            Orders.DelRowAtPos(LineIndex);
                        }
                        for (int LineIndex = Relations.Count - 1; LineIndex >= 0; LineIndex--)
                        {
                            Relations.DelRowAtPos(LineIndex);
                        }
                        for (int LineIndex = RcmsLinks.Count - 1; LineIndex >= 0; LineIndex--)
                        {
                            RcmsLinks.DelRowAtPos(LineIndex);
                        }
                        // Reopening every source line lets GenerateMORsFromSources process all of
                        // them again.
                        Sources.ToList().ForEach(s =>
                        {
                            s.U_LineStatus = MORWizardSourceLineStatus.Open;
                        });
                        U_Status = MORWizardStatus.Generating;
                        U_IntGenReady = YesNoType.No;
                        this.Update();
                        GenerateMORsFromSources(Token);
                    }
                }
                else
                {
                    U_Status = MORWizardStatus.Generating;
                    U_IntGenReady = YesNoType.No;
                    this.Update();
                    GenerateMORsFromSources(Token);
                }
                U_IntGenReady = YesNoType.Yes;

                // In external mode the status stays Generating even though U_IntGenReady is now
                // Yes.
                if (bExternal != true)
                {
                    U_Status = MORWizardStatus.Generated;
                }

                this.Update();
            }
            catch (Exception e)
            {
                // The inner exception is included in the stored message alongside the outer
                // message.
                string exception = $"Orders not generated. Exception: {e.Message}, {e.InnerException}";

                U_Status = MORWizardStatus.GenerationFailure;
                U_IntGenReady = YesNoType.No;
                U_LastErrorMsg = exception;
                this.Update();
            }
            // The progress step runs after both success and a caught failure.
            SetProgress(GetActualProgressValue() + 1);
        }
    }
}
