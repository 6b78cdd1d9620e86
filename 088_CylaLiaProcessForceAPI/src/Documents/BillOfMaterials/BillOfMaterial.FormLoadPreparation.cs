/*
 * Prepares a bill-of-materials form before its data is shown: it seeds child tables with blank
 * rows, fills the routing combo boxes from the routings, and loads the input and output grids.
 * BeforeLoadToForm drives this. It skips the work for the CT_PF_OBOMCode form type, and also while
 * LoadToFormWithoutUIOperations has set the shared cancelUIOperations flag around a LoadToForm
 * call. GetItems filters the item, scrap, phantom and co-product lines against a routing's
 * input/output bindings and queries OITM for each item to drop phantoms. The removal helpers prune
 * placeholder or orphaned binding rows, deleting from the highest position down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbouiCOM;

using DataTable = CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable;
using DataTableRow = CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTableRow;
using PredefinedDataTableType = CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType;
using INOUTInfo = CylaLia.ProcessForce.API.UI.Tools.DataTables.INOUTInfo;
using CylaLia.ProcessForce.API.Enumerators;
using System.Threading.Tasks;
using CylaLia.Core.DI.Database;
using ComboBox = SAPbouiCOM.ComboBox;
using PostSharp.Aspects;
using CylaLia.Core;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    partial class BillOfMaterial
    {
        #region UI detailes bindings

        private  CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable GetItems(string selectedrouting = "")
        {
            IEnumerable<DataTableRow> items = null;
            IEnumerable<DataTableRow>  scr = null;
            IEnumerable<DataTableRow> ph = null;
            IEnumerable<DataTableRow> copr = null;

            var itemsinio = from p in RoutingsOperationInputOutput where p.U_BaseLine!=0 && p.U_RtgCode==selectedrouting select p.U_ItemType + p.U_BaseLine.ToString();

            // The four lambdas only build deferred LINQ queries. The filtering, the per-item
            // IsPhantom lookups and the sorting run when ToArray enumerates them below. Phantom
            // lines keep their source order; the other lists are sorted by sequence.
            System.Threading.Tasks.Parallel.Invoke(
                () => { items = from p in Items where !string.IsNullOrEmpty(p.U_ItemCode) && (!(itemsinio).Contains((ManufacturingComponentType.Item.ToString()) + (p.U_LineNum.ToString()))) && (!IsPhantom(p.U_ItemCode)) orderby p.U_Sequence ascending select new DataTableRow("IT" ,p.U_ItemCode, p.U_Description, p.U_Sequence, p.U_LineNum); },
                () => { scr = from p in Scraps where !string.IsNullOrEmpty(p.U_ItemCode) && (!(itemsinio).Contains((ManufacturingComponentType.Scrap.ToString()) + (p.U_LineNum.ToString())))  orderby p.U_Sequence ascending select new DataTableRow("SC",p.U_ItemCode, p.U_Description, p.U_Sequence, p.U_LineNum); },
                () => { ph = from p in Phantoms where !string.IsNullOrEmpty(p.U_ItemCode) && (!(itemsinio).Contains((ManufacturingComponentType.Phantom.ToString()) + (p.U_LineNum.ToString()))) select new DataTableRow("PH",p.U_ItemCode, p.U_Description, p.U_Sequence, p.U_LineNum); },
                () => { copr = from p in CoProducts where !string.IsNullOrEmpty(p.U_ItemCode) && (!(itemsinio).Contains((ManufacturingComponentType.Cooproduct.ToString()) + (p.U_LineNum.ToString()))) orderby p.U_Sequence ascending select new DataTableRow("CP",p.U_ItemCode, p.U_Description, p.U_Sequence, p.U_LineNum); });

            DataTable dt = new DataTable(PredefinedDataTableType.InOutDatadaTable, "");

            // The result order is items, co-products, scraps, then phantoms. Union also drops rows
            // that DataTableRow's equality treats as duplicates.
            dt.Rows = items.Union(copr.Union(scr.Union(ph))).ToArray();

            return dt;
            }
        /// <summary>
        /// Reads the Phantom column of the OITM row with this item code through a parameterized
        /// simple query, so each call costs one database round trip. It returns true only when the
        /// column holds "Y".
        /// </summary>
        private bool IsPhantom(string itemCode)
        {
            QueryManager m = new QueryManager();
            m.SimpleTableName = "OITM";
            m.SetSimpleResultFields("Phantom");
            m.SetSimpleWhereFields("ItemCode");
            using (var r = m.ExecuteSimpleParameters(Token, itemCode))
                return r.Fields.Item(0).Value == "Y";
        }

        private void RefreshTotalQty()
        {
            // Example: a quantity of 10 with a yield of 80 gives 10 * 100 / 80 = 12.5. The
            // arithmetic is in double, so a zero yield gives infinity rather than an exception.
            TotalQuantity = U_Quantity * 100d / U_Yield;
        }
     
        private void LoadInOutItems(Form frm)
        {
            DataTable inItems;
            DataTable outItems;

            var ulistcode = frm.DataSources.UserDataSources.Item("OBRtgUDS").Value.Trim();
            var oprCodeRtgopr = frm.DataSources.UserDataSources.Item("RtgOprDS").Value;

            // -1 stands for no routing operation selected.
            int rtgopr = -1;
            if(!string.IsNullOrEmpty(oprCodeRtgopr))
            {
                // The second ';'-separated part is parsed as the operation number, so "A;2" gives
                // 2. A value with no ';', or with a non-integer second part, makes this throw.
                rtgopr=int.Parse(oprCodeRtgopr.Split(';')[1].Trim());
            }


            // With a routing code, the lists are limited to that routing and operation; otherwise
            // the parameterless overloads are used.
            if (!string.IsNullOrEmpty(ulistcode) || ulistcode=="0")
            {
                inItems = GetInItems(ulistcode, rtgopr);
                outItems = GetOutItems(ulistcode, rtgopr);
            }
            else
            {
                inItems = GetInItems();
                outItems = GetOutItems();
            }

            SAPbouiCOM.DataTable dtinput = frm.DataSources.DataTables.Item("OBInptDT");
            SAPbouiCOM.DataTable dtoutput = frm.DataSources.DataTables.Item("OBOutDT");

            string sin = inItems.Toxml();
            string sout = outItems.Toxml();

            // A data-only load fills the form's existing DataTable columns, so the serialized XML
            // has to match their layout.
            dtinput.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, sin);
            dtoutput.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, sout);

            Grid grdin = frm.Items.Item("OBInptGrd").Specific as Grid;
            Grid grdout = frm.Items.Item("OBOutGrd").Specific as Grid;
            // Collapses both grids on their first column.
            grdin.CollapseLevel = 1;
            grdout.CollapseLevel = 1;
        }

        public void LoadToFormWithoutUIOperations(Form frm, string[] itemstoload)
        {
            // BeforeLoadToForm reads this flag. It is reset afterwards so that later loads run the
            // full preparation again.
            cancelUIOperations = true;
            LoadToForm(frm, itemstoload);
            cancelUIOperations = false;
        }
        public override void BeforeLoadToForm(Form frm)
        {
            if (frm.TypeEx != "CT_PF_OBOMCode")
            {
                #region UI dataTableInitialRows

                if (!cancelUIOperations)
                {
                    // Blank rows are appended before the base preparation and before the grids are
                    // loaded.
                    AddEmptyRowToOperations();
                    AddEmptyRowToResources();
                    AddEmptyRowRoOperationProperties();
                    AddEmptyRowToResurceProperties();
                    AddEmptyRowToIOProperties();
                    base.BeforeLoadToForm(frm);
                    if (!WithoutComBoBox)
                    {
                        // WithoutComBoBox lets a caller keep the current combo box entries.
                        PrepareComboBOxes(frm);
                    }
                    LoadInOutItems(frm);
                }

                #endregion
            }
        }
        
        /// <summary>
        /// Rebuilds the five routing combos with a blank "0" entry first, then one entry per
        /// routing that has a code. Each entry uses the routing code as its value and RtgNameDS as
        /// its description. The operation and resource combos are reduced to the "0" entry only.
        /// </summary>
        private void PrepareComboBOxes(Form frm)
        {
            List<SAPbouiCOM.ComboBox> cmbs = new List<SAPbouiCOM.ComboBox>();
            cmbs.Add(frm.Items.Item("rtgOPCbx").Specific as SAPbouiCOM.ComboBox);
            cmbs.Add(frm.Items.Item("rtgRPCbx").Specific as SAPbouiCOM.ComboBox);
            cmbs.Add(frm.Items.Item("rtgOBCbx").Specific as SAPbouiCOM.ComboBox);
            cmbs.Add(frm.Items.Item("rtgInCbx").Specific as SAPbouiCOM.ComboBox);
            cmbs.Add(frm.Items.Item("rtgOBPCbx").Specific as SAPbouiCOM.ComboBox);
            CylaLia.Core.UI.Tools.UITools.ClearComboBox( frm.Items.Item("oprOBCbx").Specific);

            foreach (SAPbouiCOM.ComboBox c in cmbs)
            {
                // Removes index 0 repeatedly until the list is empty.
                while (c.ValidValues.Count > 0)
                    c.ValidValues.Remove(0, BoSearchKey.psk_Index);
                c.ValidValues.Add("0", "");
                for (int i = 0; i < Routings.Count; i++)
                {
                   
                    // This moves the shared cursor of Routings, which is left on the last routing
                    // line afterwards.
                    Routings.SetCurrentLine(i);
                    if(!String.IsNullOrEmpty(Routings.U_RtgCode))
                         c.ValidValues.Add(Routings.U_RtgCode, Routings.RtgNameDS);
                }
               
            }
            System.Threading.Tasks.Parallel.ForEach(new List<ComboBox>()
		    {
			    frm.Items.Item("operOPCbx").Specific as  ComboBox,
			    frm.Items.Item("operRPCbx").Specific as  ComboBox
		    }
            ,
            delegate(ComboBox item)
            {
                while (item.ValidValues.Count > 0)
                    item.ValidValues.Remove(0, BoSearchKey.psk_Index);
                item.ValidValues.Add("0", "");

            });

            ComboBox cmbb = frm.Items.Item("resRPCbx").Specific as  ComboBox;
            while (cmbb.ValidValues.Count > 0)
                cmbb.ValidValues.Remove(0, BoSearchKey.psk_Index);
            cmbb.ValidValues.Add("0", "");
        }

        #endregion
        #region private  methods
        


        /// <summary>
        /// Deletes the input/output property rows that name a routing and an operation but no
        /// property code. These are the placeholders that AddEmptyRowToIOProperties creates.
        /// </summary>
        private void RemoveEmptyRowsFromIOProperties()
        {
            List<int> Indexes = new List<int>();
            for (int i = 0; i < RoutingsOperationInputOutputProperties.Count; i++)
            {
                RoutingsOperationInputOutputProperties.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingsOperationInputOutputProperties.U_RtgCode) && string.IsNullOrEmpty(RoutingsOperationInputOutputProperties.U_PrpCode) && !string.IsNullOrEmpty(RoutingsOperationInputOutputProperties.U_OprCode))
                {
                    Indexes.Add(i);
                }

            }
            // Deleting from the highest position first keeps the remaining positions valid. For
            // indexes 1 and 3, deleting 1 first would shift the target row 3 to position 2.
            Indexes.Reverse();

            foreach (int singleIndex in Indexes)
            {
                RoutingsOperationInputOutputProperties.DelRowAtPos(singleIndex);
            }
        }
        /// <summary>
        /// Deletes binding rows that have an operation code but whose OprCode, RtgCode and
        /// RtgOprCode combination no longer appears in RoutingOperations. Rows without an operation
        /// code are kept.
        /// </summary>
        private void RemoveEmptyOperationBindFromRemoveOperation()
        {
            List<int> Indexes = new List<int>();
            for (int i = 0; i < RoutingsOperationInputOutput.Count; i++)
            {
                RoutingsOperationInputOutput.SetCurrentLine(i);
                // The lambda reads the current line at the moment Any runs, so it compares against
                // row i.
                if (RoutingOperations.Any(o => o.U_OprCode == RoutingsOperationInputOutput.U_OprCode
                     && o.U_RtgCode == RoutingsOperationInputOutput.U_RtgCode
                     && o.U_RtgOprCode == RoutingsOperationInputOutput.U_RtgOprCode) == false &&
                     !string.IsNullOrEmpty(RoutingsOperationInputOutput.U_OprCode))
                {
                    Indexes.Add(i);
                }

            }
            Indexes.Reverse();

            foreach (int singleIndex in Indexes)
            {
                RoutingsOperationInputOutput.DelRowAtPos(singleIndex);
            }
        }
        
        /// <summary>
        /// Gives each input/output binding that has a routing code and an item code a placeholder
        /// property row, unless it already has one. Example: with two bindings of which one already
        /// has a placeholder, only one new row is written.
        /// </summary>
        private void AddEmptyRowToIOProperties()
        {
            // Holds one entry per qualifying binding. Count tallies the placeholder property rows
            // already present for it.
            List<Rscinto> Lria = new List<Rscinto>();
            for (int i = 0; i < RoutingsOperationInputOutput.Count; i++)
            {
                RoutingsOperationInputOutput.SetCurrentLine(i);
                if (!INOE(RoutingsOperationInputOutput.U_RtgCode) && !INOE(RoutingsOperationInputOutput.U_ItemCode))
                {
                    Rscinto Ria = new Rscinto()
                    {
                        OprCode = RoutingsOperationInputOutput.U_OprCode,
                        RtgCode = RoutingsOperationInputOutput.U_RtgCode,
                        RscCode = RoutingsOperationInputOutput.U_ItemCode,
                        RtgOprRscCode = RoutingsOperationInputOutput.U_IOOprCode,
                        RtgOptrCode = RoutingsOperationInputOutput.U_RtgOprCode,
                        Count = 0
                    };
                    Lria.Add(Ria);
                }
            }
            for (int i = 0; i < RoutingsOperationInputOutputProperties.Count; i++)
            {
                RoutingsOperationInputOutputProperties.SetCurrentLine(i);
                if (!INOE(RoutingsOperationInputOutputProperties.U_RtgCode) && !INOE(RoutingsOperationInputOutputProperties.U_OprCode) && string.IsNullOrEmpty(RoutingsOperationInputOutputProperties.U_PrpCode))
                {
                    foreach (IRSCInfo info in Lria)
                    {
                        if (info.OprCode == RoutingsOperationInputOutputProperties.U_OprCode &&
                            info.RtgCode == RoutingsOperationInputOutputProperties.U_RtgCode &&
                            info.RtgOprRscCode == RoutingsOperationInputOutputProperties.U_IOOprCode &&
                            info.RtgOptrCode == RoutingsOperationInputOutputProperties.U_RtgOprCode)
                        {
                            // Only the first matching entry is counted.
                            info.Count++;
                            break;
                        }

                    }
                }



            }
            // If the last row already holds a routing code, a fresh row is appended, so the writes
            // below fill a blank row instead of overwriting data.
            RoutingsOperationInputOutputProperties.SetCurrentLine(RoutingsOperationInputOutputProperties.Count - 1);
            if (!string.IsNullOrEmpty(RoutingsOperationInputOutputProperties.U_RtgCode))
            {
                RoutingsOperationInputOutputProperties.Add();
            }
            // Each binding with no placeholder fills the current blank row, and Add then opens the
            // next one, so the table ends with a blank row.
            foreach (IRSCInfo info in Lria)
            {
                if (info.Count == 0)
                {
                    RoutingsOperationInputOutputProperties.U_RtgCode = info.RtgCode;
                    RoutingsOperationInputOutputProperties.U_RtgOprCode = info.RtgOptrCode;
                    RoutingsOperationInputOutputProperties.U_OprCode = info.OprCode;
                    RoutingsOperationInputOutputProperties.U_IOOprCode = info.RtgOprRscCode;
                    RoutingsOperationInputOutputProperties.Add();
                }
            }
        }


        #endregion

    }

}
