/*
 * Copies each account code from the form's account grid into one record of the line data source,
 * keyed by the row's title, and then runs the base form load.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    [Log]
    partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        public override void LoadFromForm(SAPbouiCOM.Form frm)
        {
            var grid = (frm.Items.Item("rscAcct").Specific as SAPbouiCOM.Grid);
            SAPbouiCOM.DataTable dt = grid.DataTable;
            var db = frm.DataSources.DBDataSources.Item("@CT_PF_RAC1");

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                var name = dt.GetValue("title", r);
                var val = dt.GetValue("acctCode", r);
                var position = _columnPosition[accountTitles[name]];
                // Every grid row writes to offset 0, so each title fills its own U_ column of that
                // single record; a repeated title overwrites the earlier value.
                db.SetValue(String.Format("U_{0}", accountTitles[name]), 0, val);
            }
            // Runs only after the loop has copied every row.
            base.LoadFromForm(frm);
        }
    }
}
