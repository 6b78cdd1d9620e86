/*
 * Fills the manufacturing order form's operation data table and its two combo boxes from the
 * routing operations, and adjusts how data moves between this object and the form in both
 * directions. Operations with an empty operation code are skipped, and display names are looked up
 * from GetOperationNames by routing operation code. BeforeLoadToForm runs the base load and combo
 * preparation only when the instance flags allow it. LoadFromForm makes sure "Documents" is among
 * the items read back from the form.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder

    {
        /// <summary>
        /// Clears the table, then pre-sizes it to the filtered count so that row index i follows
        /// the enumeration order.
        /// </summary>
        public void LoadOperationsToDataTable(global::SAPbouiCOM.Form frm)
        {
            global::SAPbouiCOM.DataTable dt = frm.DataSources.DataTables.Item("OBOpDT");
            dt.Rows.Clear();

            Dictionary<int, string> operationNames = GetOperationNames();

            var operations = this.RoutingOperations
                .Where(p => !String.IsNullOrEmpty(p.U_OprCode))
                .Select(p => new { U_OprCode = p.U_OprCode, U_RtgOprCode = p.U_RtgOprCode, U_OprSequence = p.U_OprSequence });

            // Count() runs the query once and the foreach runs it again.
            dt.Rows.Add(operations.Count());

            int i = 0;
            foreach (var op in operations)
            {
                dt.SetValue("U_OprCode", i, op.U_OprCode);
                // The indexer throws KeyNotFoundException if a routing operation code has no entry
                // in the name dictionary.
                dt.SetValue("OperName", i, operationNames[op.U_RtgOprCode]);
                dt.SetValue("U_RtgOprCode", i, op.U_RtgOprCode);
                dt.SetValue("U_OprSequence", i, op.U_OprSequence);

                i++;
            }
        }

        public void LoadOperationsToComboBox(global::SAPbouiCOM.Form frm)
        {
            global::SAPbouiCOM.ComboBox cbx = frm.Items.Item("OBPoprCbx").Specific as global::SAPbouiCOM.ComboBox;
            global::SAPbouiCOM.ValidValues vvs = cbx.ValidValues;
            // Removing index 0 until the list is empty clears it, so reloading the form does not
            // duplicate entries.
            while (vvs.Count != 0)
            {
                vvs.Remove(0, BoSearchKey.psk_Index);
            }

            // The "-1" value with empty text is the blank entry that gets selected below.
            vvs.Add("-1", "");
            Dictionary<int, string> operationNames = GetOperationNames();

            foreach (var op in this.RoutingOperations.Where(p => !String.IsNullOrEmpty(p.U_OprCode)))
            {
                // Display text is the name followed by the sequence, e.g. name "Cut" with sequence
                // 10 shows as "Cut (10)".
                vvs.Add(op.U_RtgOprCode.ToString(), operationNames[op.U_RtgOprCode] + " (" + op.U_OprSequence + ")");
            }

            global::SAPbouiCOM.ComboBox jobCbx = frm.Items.Item("OBItmCbx").Specific as global::SAPbouiCOM.ComboBox;

            // With no operation selected, the item combo is reset to only its blank entry.
            cbx.Select("-1", BoSearchKey.psk_ByValue);
            {
                var jobvvs = jobCbx.ValidValues;
                while (jobvvs.Count != 0)
                {
                    jobvvs.Remove(0, BoSearchKey.psk_Index);
                }

                jobvvs.Add("-1", "");

                jobCbx.Select("-1", BoSearchKey.psk_ByValue);
            }
        }

        public override void BeforeLoadToForm(global::SAPbouiCOM.Form frm)
        {
            // Returns before the base call, so nothing is loaded to the form.
            if (cancelUIOperations)
            {
                return;
            }
            base.BeforeLoadToForm(frm);

            // Routing editing is enabled only when onlyInOutItems is false and refreshAll is true,
            // and combo preparation also needs refreshComboboxs.
            if (!onlyInOutItems)
            {
                if (this.refreshAll)
                {
                    MakeRoutingEditEnabled(frm);

                    if (refreshComboboxs)
                    {
                        PrepareComboBoxes(frm);
                    }
                }
            }
        }

        public override void AfterLoadToForm(global::SAPbouiCOM.Form frm)
        {
        }

        public override void LoadFromForm(global::SAPbouiCOM.Form frm, string[] itemsToLoad)
        {
            // Builds a new list, so the caller's array is left unchanged.
            if (!itemsToLoad.Contains("Documents"))
            {
                var loadList = new List<string>(itemsToLoad);
                loadList.Add("Documents");
                base.LoadFromForm(frm, loadList.ToArray());
            }
            else
            {
                base.LoadFromForm(frm, itemsToLoad);
            }
        }

    }
}
