/*
 * Fills the account columns of the resource accounting grid from the header record. The grid's
 * table is copied into a working table, and each row's account code, name and format code are set
 * there according to the row's title. The result is then copied back to the grid before the base
 * form load runs.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        public override void LoadToForm(Form frm)
        {
            var grid = (frm.Items.Item("rscAcct").Specific as Grid);
            var sourceTable = grid.DataTable;
            var targetTable = frm.DataSources.DataTables.Item("rscAcct1");
            // The data-only XML copy gives the working table the same rows as the grid, so row
            // index i refers to the same row in both tables.
            var xml = sourceTable.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            targetTable.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xml);
            var dbDataSource = frm.DataSources.DBDataSources.Item("@CT_PF_RAC1");
            for (int i = 0; i < sourceTable.Rows.Count; i++)
            {
                dynamic title = sourceTable.GetValue("title", i);
                var columnPos = accountTitles[title];
                var position = _columnPosition[columnPos];

                // The account code is read from the field named U_ plus the value mapped from the
                // title, taken from the first data source record only.
                var accountNo = dbDataSource.GetValue(string.Format("U_{0}", columnPos), 0).Trim();
                if (!string.IsNullOrEmpty(accountNo))
                {
                    string acctCode = (string)accountNo;
                    targetTable.SetValue("acctCode", i, acctCode);
                    targetTable.SetValue("acctName", i, GetAccountName(acctCode));
                    targetTable.SetValue("acctCode2", i, GetFormatCode(acctCode));
                }
                else
                {
                    // An empty code clears all three columns, so values already in the copied row
                    // are not kept.
                    targetTable.SetValue("acctCode", i, string.Empty);
                    targetTable.SetValue("acctName", i, string.Empty);
                    targetTable.SetValue("acctCode2", i, string.Empty);
                }

            }
            xml = targetTable.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            // Copying back puts the filled values into the grid's own table.
            sourceTable.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xml);
            base.LoadToForm(frm);
            
        }

    }
}
