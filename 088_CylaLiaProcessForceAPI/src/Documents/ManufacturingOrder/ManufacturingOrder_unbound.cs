/*
 * Fills the manufacturing order form's operation combo boxes, switches the routing code fields
 * between editable and read-only by order status, and wraps LoadToForm with flags turned off.
 * PrepareComboBoxes clears each combo box, adds a blank "-1" entry, then adds the operation labels
 * built by GetOperationNames from one query on the operation table. The two LoadToForm wrappers
 * set a shared flag to false for the duration of the call and set it back to true afterwards.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder
    {
        /// <summary>
        /// Returns a map from each routing operation's U_RtgOprCode to "name (sequence)". For
        /// example, code CUT named Cutting with sequence 10 gives "Cutting (10)".
        /// </summary>
        private Dictionary<int, string> GetOperationNames()
        {
            // Returns early when no operation has a code, so no query runs.
            if (!RoutingOperations.Any(p => !string.IsNullOrEmpty(p.U_OprCode)))
                return new Dictionary<int, string>();

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OOPR";
            qm.SetSimpleResultFields("U_OprCode", "U_OprName");
            qm.SetSimpleWhereFields("U_OprCode");

            // One query fetches names for all non-empty operation codes together, using an IN
            // list.
            using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(RoutingOperations.Where(p => !string.IsNullOrEmpty(p.U_OprCode)).Select(p => p.U_OprCode))))
            {
                var names = new Dictionary<string, string>();
                var revs = new Dictionary<int, string>();
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    dynamic code = rs.Fields.Item(0).Value;
                    dynamic name = rs.Fields.Item(1).Value;
                    names.Add(code, name);
                    rs.MoveNext();
                }

                foreach (var operation in RoutingOperations.Where(p => !string.IsNullOrEmpty(p.U_OprCode)))
                    try
                    {
                        // The empty catch skips any operation whose code returned no name, or
                        // whose routing-operation code is already in the map.
                        revs.Add(operation.U_RtgOprCode, $"{names[operation.U_OprCode]} ({operation.U_OprSequence})");
                    }
                    catch { }

                return revs;
            }
        }

        private void PrepareComboBoxes(SAPbouiCOM.Form frm)
        {
            Stopwatch timer = Stopwatch.StartNew();
            SAPbouiCOM.Items items = frm.Items;
            SAPbouiCOM.ComboBox operOPCbx = (SAPbouiCOM.ComboBox)items.Item("operOPCbx").Specific;
            SAPbouiCOM.ComboBox operRPCbx = (SAPbouiCOM.ComboBox)items.Item("operRPCbx").Specific;
            SAPbouiCOM.ComboBox rscRPCbx = (SAPbouiCOM.ComboBox)items.Item("rscRPCbx").Specific;

            var operOPCbxVC = operOPCbx.ValidValues;
            // Removing index 0 once per entry empties the list, because the remaining entries
            // shift down after each removal.
            for (int i = operOPCbxVC.Count; i > 0; i--)
                operOPCbxVC.Remove(0, SAPbouiCOM.BoSearchKey.psk_Index);

            var operRPCbxVC = operRPCbx.ValidValues;
            for (int i = operRPCbxVC.Count; i > 0; i--)
                operRPCbxVC.Remove(0, SAPbouiCOM.BoSearchKey.psk_Index);

            var rscRPCbxVC = rscRPCbx.ValidValues;
            for (int i = rscRPCbxVC.Count; i > 0; i--)
                rscRPCbxVC.Remove(0, SAPbouiCOM.BoSearchKey.psk_Index);

            // The "-1" entry gives each combo box a blank first choice. rscRPCbx gets only this
            // entry.
            operOPCbxVC.Add("-1", "");
            operRPCbxVC.Add("-1", "");
            rscRPCbxVC.Add("-1", "");

            foreach (var kvp in GetOperationNames())
            {
                operOPCbxVC.Add(kvp.Key.ToString(), kvp.Value);
                operRPCbxVC.Add(kvp.Key.ToString(), kvp.Value);
            }

            timer.Stop();
        }

        public void EnableDisableHeaderRevision(SAPbouiCOM.Form frm, Enumerators.ManufacturingOrderStatus status)
        {
            if (status == Enumerators.ManufacturingOrderStatus.Finished || status == Enumerators.ManufacturingOrderStatus.Closed)
                return;

            SAPbouiCOM.Items items = frm.Items;
            // Editing is allowed only while the order's own U_Status is NotScheduled or Scheduled.
            // The status argument is used only for the early return.
            bool actionAllowed = ((U_Status == Enumerators.ManufacturingOrderStatus.NotScheduled || U_Status == Enumerators.ManufacturingOrderStatus.Scheduled));
            bool RtgCodeValue = items.Item("29").Enabled;
            bool RtgCodeBP = items.Item("RtgCodeET").Enabled;

            // The attribute is changed only when the field's current Enabled state differs from
            // the wanted one.
            if (RtgCodeValue && !actionAllowed)
                items.Item("29").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
            else if (!RtgCodeValue && actionAllowed)
                items.Item("29").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);

            if (RtgCodeBP && !actionAllowed)
                items.Item("RtgCodeET").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
            else if (!RtgCodeBP && actionAllowed)
                items.Item("RtgCodeET").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
        }

        public void EnableDisableRevisions(SAPbouiCOM.Form frm, Enumerators.ManufacturingOrderStatus status, bool executeQuery = true)
        {
            EnableDisableHeaderRevision(frm, status);
        }

        public void LoadToFormWithourRefreshingComboBoxes(SAPbouiCOM.Form form)
        {
            // The flag is set back to true after LoadToForm returns, so later loads refresh the
            // combo boxes again.
            refreshComboboxs = false;
            LoadToForm(form);
            refreshComboboxs = true;
        }

        public void LoadToFormWithoutAnything(SAPbouiCOM.Form frm)
        {
            refreshAll = false;
            LoadToForm(frm);
            refreshAll = true;
        }
    }
}
