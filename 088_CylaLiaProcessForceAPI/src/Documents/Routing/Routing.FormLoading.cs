/*
 * Loads routing data into an SAP Business One form in several variants, and each variant first
 * generates empty rows for the three operation-related collections and then calls the base load.
 * The variants differ in what happens next: one loads only the "rtgOprRsc" table, one clears three
 * data tables, and the full override also rebuilds the operation combo box. Init runs the base
 * setup before adding dimension parameters.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal partial class Routing : UDOBean, IRouting, IManufacturingOrderTask
    {
        public override void Init()
        {
            base.Init();
            AddDimensionsParams();
        }

        public void LoadToFormVithoutComboboxes(SAPbouiCOM.Form form)
        {
            // The empty rows are generated before the base load so that the load sees them.
            GenerateEmptyRowsForOperProp();
            GenerateEmptyRowsForOperRes();
            GenerateEmptyRowsForOperResProp();

            base.LoadToForm(form);
        }

        /// <summary>
        /// loads only given tables in string array
        /// </summary>
        /// <param name="form"></param>
        public void LoadToFormDistibutionRules(SAPbouiCOM.Form form)
        {
            GenerateEmptyRowsForOperProp();
            GenerateEmptyRowsForOperRes();
            GenerateEmptyRowsForOperResProp();

            base.LoadToForm(form, new[] { "rtgOprRsc" });
        }
        public void LoadToFormVithoutComboBoxesClearingDT(SAPbouiCOM.Form form)
        {
            GenerateEmptyRowsForOperProp();
            GenerateEmptyRowsForOperRes();
            GenerateEmptyRowsForOperResProp();

            base.LoadToForm(form);
            // After the load, these three data tables are left without rows.
            form.DataSources.DataTables.Item("OprPrpDT").Rows.Clear();
            form.DataSources.DataTables.Item("OprRscDT").Rows.Clear();
            form.DataSources.DataTables.Item("OprRPrDT").Rows.Clear();
        }
        public override void LoadToForm(SAPbouiCOM.Form form)
        {
            GenerateEmptyRowsForOperProp();
            GenerateEmptyRowsForOperRes();
            GenerateEmptyRowsForOperResProp();
            base.LoadToForm(form);
            var routingComboBox = form.Items.Item("rtgOprCbx").Specific as SAPbouiCOM.ComboBox;
            // Entries are removed at index 0 until none remain, so entries from an earlier load do
            // not build up.
            while (routingComboBox.ValidValues.Count != 0)
                routingComboBox.ValidValues.Remove(0, SAPbouiCOM.BoSearchKey.psk_Index);
            var names = GetRoutingOperationNames();
            for (int i = 0; i < Operations.Count; i++)
            {
                Operations.SetCurrentLine(i);
                // Operations with code 0 get no entry. For example, code 5, name "Cut" and
                // sequence 10 give the value "5" with the description "Cut (10)".
                if (Operations.U_RtgOprCode != 0) {
                    // The name lookup is keyed by the operation code; an empty operation code, or
                    // one missing from the names result, shows an empty name.
                    routingComboBox.ValidValues.Add($"{Operations.U_RtgOprCode}", $"{(string.IsNullOrEmpty(Operations.U_OprCode) || !names.ContainsKey(Operations.U_OprCode) ? "" : names[Operations.U_OprCode])} ({Operations.U_OprSequence})");
                }            
            }
            // "N/A" is added last and then selected through the user data source, so after loading
            // no operation is chosen.
            routingComboBox.ValidValues.Add("N/A", "");
            form.DataSources.UserDataSources.Item("OprCdCbxDS").Value = "N/A";
            // The three detail tables are emptied to match the "N/A" selection.
            form.DataSources.DataTables.Item("OprPrpDT").Rows.Clear();
            form.DataSources.DataTables.Item("OprRscDT").Rows.Clear();
            form.DataSources.DataTables.Item("OprRPrDT").Rows.Clear();
        }

        public override void LoadFromForm(SAPbouiCOM.Form form)
        {
            base.LoadFromForm(form);
        }
    }
}
