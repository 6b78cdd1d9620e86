/*
 * Looks up and filters rows of the manufacturing order's child collections, and fills a form combo
 * box with the order's revision. Each lookup walks a collection by moving its cursor with
 * SetCurrentLine, so the collection's current line is left changed afterward.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.UI.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.Scheduling.Task;
using SAPbobsCOM;
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.Obj;
    using CylaLia.ProcessForce.Scheduling.Task;
    using PostSharp.Patterns.Diagnostics;

    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Finds the row of the named child collection whose LineId equals lineId, or returns null
        /// when no row matches. On a match the cursor stays on that row; otherwise it stays on the
        /// last row.
        /// </summary>
        public IUDOChildBean GetChildBean(string childName, int lineId)
        {
            for (int i = 0; i <= Childs[childName].Count - 1; i++)
            {
                Childs[childName].SetCurrentLine(i);
                // LineId is read by reflection, so the child type must have an int LineId
                // property.
                int currentLine = (int) Childs[childName].CurrentChild.GetType().GetProperty("LineId")
                    .GetValue(Childs[childName].CurrentChild, null);
                if (currentLine == lineId)
                {

                    return Childs[childName].CurrentChild as ChildBeans;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the named collection positioned on its first row, or null when it has no rows;
        /// the loop body runs at most once.
        /// </summary>
        public IUDOChildBean GetChildBeans(string childName)
        {
            for (int i = 0; i <= Childs[childName].Count - 1; i++)
            {
                Childs[childName].SetCurrentLine(i);
                return Childs[childName];
            }

            return null;
        }

        public void GetListOfChildsWithManualIsuueMethod(out List<IManufacturingOrderCoproducts> list)
        {
            list = new List<IManufacturingOrderCoproducts>();
            for (int i = 0; i <= Coproducts.Count - 1; i++)
            {
                Coproducts.SetCurrentLine(i);
                // Only rows whose issue type is exactly "M" are kept.
                if (Coproducts.U_IssueType == "M")
                {
                    list.Add(Coproducts);
                }
            }
        }

        /// <summary>
        /// Same filter as the coproducts overload, applied to Scraps.
        /// </summary>
        public void GetListOfChildsWithManualIsuueMethod(out List<IManufacturingOrderScraps> list)
        {
            list = new List<IManufacturingOrderScraps>();
            for (int i = 0; i <= Scraps.Count - 1; i++)
            {
                Scraps.SetCurrentLine(i);
                if (Scraps.U_IssueType == "M")
                {
                    list.Add(Scraps);
                }
            }
        }

        private void UpdateRevisionNameInComboBox(SAPbouiCOM.Form frm)
        {
            // An empty revision leaves the combo box unchanged.
            if (!string.IsNullOrEmpty(U_Revision))
            {
                // Clears item "29" and leaves it with the single entry U_Revision and the
                // description RevisionName, then selects that entry.
                SAPbouiCOM.ComboBox combox = (SAPbouiCOM.ComboBox) frm.Items.Item("29").Specific;
                CylaLia.Core.UI.Tools.UITools.ClearComboBox(combox);
                combox.ValidValues.Add(U_Revision, RevisionName);
                combox.SelectExclusive(U_Revision, SAPbouiCOM.BoSearchKey.psk_ByValue);
            }
        }
    }
}
