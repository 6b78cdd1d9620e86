/*
 * Manufacturing order form handling: fills a revision combo box from the code in the form's edit
 * field, updates sales order reference values outside transactions, and locks or unlocks form
 * items by order status. Items disabled for a status are recorded per form in the static uids
 * dictionary, and FormModeChange later re-enables exactly those items and drops the entry, so
 * every lock in UISetFormByStatus is undone by the next FormModeChange call for that form.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using SAPbouiCOM;
using SAPbouiCOM.Framework;
using DI = CylaLia.Core.DI;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.UI.Tools;
using CylaLia.LabelPrinting;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools;

using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        [Log]
        internal static void UIRefreshRevisionCombobox(Form form)
        {
            // Rebuilds the combo box from scratch: it is cleared first, so repeated calls never
            // leave duplicate values.
            try
            {
                ComboBox comboBox = form.Items.Item("29").Specific;
                UITools.ClearComboBox(comboBox);
                string bomCode = ((EditText)form.Items.Item("11").Specific).Value;

                // The recordset is disposed by the using block once every row has been read; an
                // empty result leaves the combo box with no values.
                using (DI.Database.CTRecordset bomRecord = Queries.Query.TechnologyQueries.GetRevisonsForManufacturingOrder("", bomCode.Trim()))
                    while (!bomRecord.EoF)
                    {

                        // Each row becomes one valid value, with U_Code as the value and
                        // U_Description as the shown text.
                        comboBox.ValidValues.Add(bomRecord.Fields.Item("U_Code").Value.ToString(), bomRecord.Fields.Item("U_Description").Value.ToString());
                        bomRecord.MoveNext();
                    }
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }

        private void UpdateSalesOrderRefereces(bool isAddedMO = false)
        {

            // When the U_DURSO setting in the configuration table equals "Y" in any letter case,
            // no reference values are updated at all.
            if (DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_DURSO").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }
            // Updates run only when no transaction is open on this token; inside a transaction the
            // method does nothing.
            if (!ConnectionHolder.InTransaction(Token))
            {
                // addition
                Queries.Query.SystemQueries.MORUpdateValuesAddition(Token, this.DocEntry);

                // substraction
                if (!isAddedMO)
                {
                    // The subtraction step is skipped for a newly added order, so only the
                    // addition query runs for it.
                    Queries.Query.SystemQueries.MORUpdateValuesSubstraction(Token, this.DocEntry.ToString());
                }
            }
        }

        [Log]
        internal static void FormModeChange(Form form)
        {
            // Forms with no recorded entry are left untouched; the entry is removed after
            // re-enabling so the same items are not re-enabled twice.
            if (uids.ContainsKey(form.UniqueID))
            {
                SAPbouiCOM.Items items = form.Items;
                foreach (String itemUID in uids[form.UniqueID])
                    items.Item(itemUID).Enabled = true;
                uids.Remove(form.UniqueID);
            }
        }

        [Log]
        internal static void UISetFormByStatus(Form form, ManufacturingOrderStatus status,
            bool afterDataEvent = true)
        {
            switch (status)
            {
                #region Finished
                // A finished order keeps only remBox, JrnlTrnsId and item 9 open; every other
                // editable item is disabled and its ID recorded for FormModeChange.
                case ManufacturingOrderStatus.Finished:
                    {
                        List<String> lst = new List<String>();
                        if (!uids.ContainsKey(form.UniqueID)) uids.Add(form.UniqueID, lst);
                        if (form.Mode == BoFormMode.fm_VIEW_MODE) form.Mode = BoFormMode.fm_OK_MODE;

                        foreach (Item item in form.Items)
                            if (ItemIsEditable(item) && !item.UniqueID.Equals("JrnlTrnsId") && !item.UniqueID.Equals("remBox") && !item.UniqueID.Equals("9"))
                            {
                                item.Enabled = false;
                                lst.Add(item.UniqueID);
                            }

                        form.Items.Item("remBox").AffectsFormMode = true;
                        form.Items.Item("JrnlTrnsId").AffectsFormMode = true;
                        form.Items.Item("remBox").Enabled = true;
                        form.Items.Item("JrnlTrnsId").Enabled = true;

                        // Outside a data event, and when the form is not already in update mode,
                        // item 9 stays usable without switching the form into update mode.
                        if (!afterDataEvent && form.Mode != BoFormMode.fm_UPDATE_MODE)
                        {
                            form.Items.Item("9").AffectsFormMode = false;
                            form.Items.Item("9").Enabled = true;
                        }
                    }
                    break;
                #endregion

                #region Closed
                case ManufacturingOrderStatus.Closed:
                    #region event DATA!!!
                    if (!afterDataEvent)
                    {
                        // Earlier locks are undone first, which also removes this form's entry, so
                        // the new list below is the one stored.
                        FormModeChange(form);
                        List<String> lst = new List<String>();
                        if (!uids.ContainsKey(form.UniqueID)) uids.Add(form.UniqueID, lst);
                        foreach (Item item in form.Items)
                            if (ItemIsEditable(item) && !item.UniqueID.Equals("9"))
                            {
                                item.Enabled = false;
                                lst.Add(item.UniqueID);
                            }
                        if (form.Mode != BoFormMode.fm_UPDATE_MODE)
                        {
                            form.Items.Item("9").AffectsFormMode = false;
                            form.Items.Item("9").Enabled = true;
                        }
                        // U_ClDate is enabled but not recorded, so FormModeChange never needs to
                        // re-enable it.
                        form.Items.Item("U_ClDate").Enabled = true;
                    }
                    #endregion
                    #region not event DATA
                    else
                    {
                        // After a data event the whole form goes into view mode, and item 1 is
                        // made editable in that mode so it stays usable.
                        form.Mode = BoFormMode.fm_VIEW_MODE;
                        form.EnableMenu("1282", true);
                        form.Items.Item("1").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_View, BoModeVisualBehavior.mvb_True);
                    }
                    #endregion
                    break;
                #endregion
                #region All other
                // Any other status re-enables the recorded items and makes the three special items
                // affect form mode again; a form in add or update mode keeps its mode.
                default:
                    FormModeChange(form);
                    form.Items.Item("remBox").AffectsFormMode = true;
                    form.Items.Item("JrnlTrnsId").AffectsFormMode = true;
                    form.Items.Item("9").AffectsFormMode = true;
                    if (form.Mode != BoFormMode.fm_ADD_MODE && form.Mode != BoFormMode.fm_UPDATE_MODE) form.Mode = BoFormMode.fm_OK_MODE;
                    break;
                #endregion
            }
        }
    }
}
