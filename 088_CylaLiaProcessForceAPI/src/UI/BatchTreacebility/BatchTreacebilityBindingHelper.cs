/*
 * Switches the batch and serial traceability controls of an SAP Business One form between two
 * binding modes. In UDS mode each control is bound to a form user data source and made read-only,
 * so it shows the inherited configuration values that InitUDS copied into those sources. In
 * DBDataSource mode the same controls are bound to columns of the table named by the caller and
 * made editable. InitUDS therefore has to run before a UDS binding if the controls are to show
 * current configuration values. Every Bind method looks items up by their fixed UIDs on the form
 * it is given and keeps no state of its own.
 */
using System;
using CylaLia.ProcessForce.API.Configuration;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.UI.BatchTreacebility {
    /// <summary>
    /// Static helpers only; each method works on the form passed in, so one helper serves every
    /// form that has the expected item UIDs and data sources.
    /// </summary>
    internal class BatchTreacebilityBindingHelper {
        /// <summary>
        /// Picks the source for a control: UDS means a form user data source bound with an empty
        /// table name, and DBDataSource means a column of the table whose name is passed alongside.
        /// </summary>
        public enum BindingType
        {
            UDS,
            DBDataSource
        }
        /// <summary>
        /// Copies one configuration entry, the one under the empty key, into the form's user data
        /// sources so that the UDS branches of the Bind methods have values to show. The form must
        /// already declare every user data source named here.
        /// </summary>
        [Log]
        public static void InitUDS(SAPbouiCOM.Form frm)
        {
            #region UDS
            // The entry is refreshed before any value is read, so every assignment below uses the
            // refreshed values and not ones cached from an earlier call.
            ConfigurationHolder.Configuration[""].Refresh();
            // Boolean flags are stored as "Y" or "N" text, because user data source values are
            // strings; the expiry and consume checkboxes in Bind are bound to these two sources.
            frm.DataSources.UserDataSources.Item("U_Expiry").Value = ConfigurationHolder.Configuration[""].IsExpiry ? "Y" : "N";
            frm.DataSources.UserDataSources.Item("U_Consume").Value = ConfigurationHolder.Configuration[""].IsConsume ? "Y" : "N";
            // ShelfTime is assigned as is, so it is already text; Bind binds ShelfEdt to this
            // source in UDS mode.
            frm.DataSources.UserDataSources.Item("U_ShelfT").Value = ConfigurationHolder.Configuration[""].ShelfTime;

            // Numeric and code settings are converted with ToString; these six sources back the
            // inspection, warning and template fields bound by Bind, BindBatch and BindSerial.
            frm.DataSources.UserDataSources.Item("U_InspDays").Value = ConfigurationHolder.Configuration[""].InspectionDays.ToString();
            frm.DataSources.UserDataSources.Item("U_ExpWarn").Value = ConfigurationHolder.Configuration[""].ExpiryWarning.ToString();
            frm.DataSources.UserDataSources.Item("U_ConsWarn").Value = ConfigurationHolder.Configuration[""].ConsumeWarning.ToString();
            frm.DataSources.UserDataSources.Item("U_BtchTmpl").Value = ConfigurationHolder.Configuration[""].BatchTemplateCode.ToString();
            frm.DataSources.UserDataSources.Item("U_SrlTmpl").Value = ConfigurationHolder.Configuration[""].SerialNoTemplateCode.ToString();

            // Queue and default status values; BindBatchQueue and BindBatchStatus bind their combo
            // boxes to these source names in UDS mode.
            frm.DataSources.UserDataSources.Item("BatchQueue").Value = ConfigurationHolder.Configuration[""].BatchQueue.ToString();
            frm.DataSources.UserDataSources.Item("GIBtchStat").Value = ConfigurationHolder.Configuration[""].SAPDfltBatchStatus.ToString();
            frm.DataSources.UserDataSources.Item("GIQCStat").Value = ConfigurationHolder.Configuration[""].SAPDfltQCBatchStatus.ToString();
            frm.DataSources.UserDataSources.Item("PFBtchStat").Value = ConfigurationHolder.Configuration[""].PFDfltBatchStatus.ToString();
            // Expiry evaluation type and template; Bind reads the type through the combo box
            // ExpEval and the template through ExpETmp.
            frm.DataSources.UserDataSources.Item("U_ExpTyp").Value = ConfigurationHolder.Configuration[""].EpiryEvaluationType;
            frm.DataSources.UserDataSources.Item("U_ExpTmpl").Value = ConfigurationHolder.Configuration[""].EpiryEvaluationTemplate;
            frm.DataSources.UserDataSources.Item("PFQCStat").Value = ConfigurationHolder.Configuration[""].PFDfltQCBatchStatus.ToString();
            // Values behind the checkbox and combo box that BindBatchCreationByMORStatus binds
            // when inheriting.
            frm.DataSources.UserDataSources.Item("GIBtchCrte").Value = ConfigurationHolder.Configuration[""].EnableCreateBatchesOnMOR.ToString();
            frm.DataSources.UserDataSources.Item("GIBtchPont").Value = ConfigurationHolder.Configuration[""].StatusToCreateBatchesOnMOR.ToString();

            // Formula texts copied under their own source names; none of the Bind methods in this
            // class binds a control to them.
            frm.DataSources.UserDataSources.Item("U_IGItems").Value = ConfigurationHolder.Configuration[""].ItemsFormula;
            frm.DataSources.UserDataSources.Item("U_IGCoProd").Value = ConfigurationHolder.Configuration[""].CoproductsFormula;
            frm.DataSources.UserDataSources.Item("U_IGScrap").Value = ConfigurationHolder.Configuration[""].ScrapFormula;
            frm.DataSources.UserDataSources.Item("U_IGPhan").Value = ConfigurationHolder.Configuration[""].PhantomsFormula;

            frm.DataSources.UserDataSources.Item("U_IGYd").Value = ConfigurationHolder.Configuration[""].Dflt_YieldFormula;
            frm.DataSources.UserDataSources.Item("U_IGByPrYd").Value = ConfigurationHolder.Configuration[""].Dflt_ItemYieldFormula;
            frm.DataSources.UserDataSources.Item("U_IGCoPrYd").Value = ConfigurationHolder.Configuration[""].Dflt_CoproductYieldFormula;
            frm.DataSources.UserDataSources.Item("U_IGScYd").Value = ConfigurationHolder.Configuration[""].Dflt_ScrapYieldFormula;

            #endregion
        }

        /// <summary>
        /// Binds the serial number template field serTmpEt. UDS mode shows the inherited U_SrlTmpl
        /// source read-only; DBDataSource mode binds the table's U_SrlTmpl column and makes the
        /// field editable. Both modes pick the choose-from-list from the table name.
        /// </summary>
        [Log]
        public static void BindSerial(BindingType type, string tableName, SAPbouiCOM.Form frm)
        {
            try
            {
                // The item's Specific object is taken as an EditText; the binding calls below need
                // that type.
                SAPbouiCOM.EditText _btchNoTemp = frm.Items.Item("serTmpEt").Specific;
                switch (type)
                {
                    case BindingType.UDS:
                        // An empty table name binds to the user data source U_SrlTmpl that InitUDS
                        // fills from SerialNoTemplateCode.
                        _btchNoTemp.DataBind.SetBound(true, "", "U_SrlTmpl");
                        // Focus moves to another item before the field is disabled: "idtRmkTbx" on
                        // forms for "@CT_PF_OIDT", item "6" on all others. Any failure of the
                        // click is swallowed here, so binding goes on even if that item is
                        // missing.
                        try
                        {
                            if (tableName == "@CT_PF_OIDT")
                                frm.Items.Item("idtRmkTbx").Click();
                            else
                                frm.Items.Item("6").Click();
                        }
                        catch { }

                        // The auto-managed editable attribute and Enabled are both set to off, so
                        // the inherited template can be seen but not changed.
                        frm.Items.Item("serTmpEt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("serTmpEt").Enabled = false;

                        // Only "OITB" and "@CT_PF_OIDT" get a choose-from-list; for any other
                        // table name the field keeps whatever list it had before. Both lists
                        // return the Code column.
                        if (tableName == "OITB")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListUID = "CFL_STM";
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        else if (tableName == "@CT_PF_OIDT")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListUID = "CFL_SrlTmpl";
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        break;
                    // Binds the same column name, U_SrlTmpl, in the table given by tableName, so
                    // that table's data source must exist on the form and have this column.
                    case BindingType.DBDataSource:
                        _btchNoTemp.DataBind.SetBound(true, tableName, "U_SrlTmpl");
                        // Editable and enabled, the reverse of the UDS branch, so that switching
                        // modes back and forth always leaves the field in a matching state.
                        frm.Items.Item("serTmpEt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("serTmpEt").Enabled = true;
                        if (tableName == "OITB")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListUID = "CFL_STM";
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        else if (tableName == "@CT_PF_OIDT")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListUID = "CFL_SrlTmpl";
                            ((SAPbouiCOM.EditText)frm.Items.Item("serTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        break;
                    // Neither binding value matches here, so nothing on the form changes.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with throw;, which keeps its original stack trace, so
                // the caller sees the real failure point.
                throw;
            }
        }

        [Log]
        public static void BindBatch(BindingType type, string tableName, SAPbouiCOM.Form frm)
        {
            try
            {
                // The item's Specific object is taken as an EditText for the binding calls that
                // follow.
                SAPbouiCOM.EditText _btchNoTemp = frm.Items.Item("btmTmpEt").Specific;
                switch (type)
                {
                    case BindingType.UDS:
                        // Bound to the user data source that InitUDS fills from BatchTemplateCode.
                        _btchNoTemp.DataBind.SetBound(true, "", "U_BtchTmpl");
                        // Unlike BindSerial, a failed click here is not ignored. The catch falls
                        // back to clicking "idtRmkTbx", and if that click also fails the exception
                        // reaches the outer catch and is rethrown.
                        try
                        {
                            if (tableName == "@CT_PF_OIDT")
                                frm.Items.Item("idtRmkTbx").Click();
                            else
                                frm.Items.Item("6").Click();
                        }
                        catch { frm.Items.Item("idtRmkTbx").Click(); }
                        // Read-only in UDS mode, so the inherited template cannot be edited here.
                        frm.Items.Item("btmTmpEt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("btmTmpEt").Enabled = false;

                        // The choose-from-list depends on the table name; any table name other
                        // than these two leaves the current list in place.
                        if (tableName == "OITB")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListUID = "CFL_BTM";
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        else if (tableName == "@CT_PF_OIDT")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListUID = "CFL_BtchTmpl";
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        break;
                    case BindingType.DBDataSource:
                        // Binds the table's own U_BtchTmpl column, so edits go to that table's
                        // record.
                        _btchNoTemp.DataBind.SetBound(true, tableName, "U_BtchTmpl");
                        frm.Items.Item("btmTmpEt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("btmTmpEt").Enabled = true;
                        if (tableName == "OITB")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListUID = "CFL_BTM";
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        else if (tableName == "@CT_PF_OIDT")
                        {
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListUID = "CFL_BtchTmpl";
                            ((SAPbouiCOM.EditText)frm.Items.Item("btmTmpEt").Specific).ChooseFromListAlias = "Code";
                        }
                        break;
                    // Neither binding value matches here, so nothing on the form changes.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrown unchanged so the caller can handle the failure.
                throw;
            }
        }

        /// <summary>
        /// Binds the expiry, consume, shelf time, inspection days, two warning periods, expiry
        /// evaluation type and expiry template controls together. In DBDataSource mode, whether
        /// some of them can be edited depends on the values other controls hold once binding is
        /// done.
        /// </summary>
        [Log]
        public static void Bind(BindingType type, string tableName, SAPbouiCOM.Form frm)
        {
            try
            {
                // All eight controls are looked up before the switch, so a missing item or wrong
                // control type fails before any binding changes.
                SAPbouiCOM.CheckBox exChck = frm.Items.Item("ExpDateCbx").Specific;
                SAPbouiCOM.CheckBox conChck = frm.Items.Item("ConDateCbx").Specific;
                SAPbouiCOM.EditText shelfTxt = frm.Items.Item("ShelfEdt").Specific;
                SAPbouiCOM.EditText instTxt = frm.Items.Item("InsEdt").Specific;


                SAPbouiCOM.EditText expTxt = frm.Items.Item("wpexEdt").Specific;
                SAPbouiCOM.EditText conTxt = frm.Items.Item("wpcoEdt").Specific;

                SAPbouiCOM.ComboBox expEval = frm.Items.Item("ExpEval").Specific;
                SAPbouiCOM.EditText expTmpl = frm.Items.Item("ExpETmp").Specific;

                switch (type)
                {
                    case BindingType.UDS:
                        // Focus leaves the fields before they are disabled, as in BindSerial; a
                        // failed click is ignored.
                        try
                        {
                            if (tableName == "@CT_PF_OIDT")
                                frm.Items.Item("idtRmkTbx").Click();
                            else
                                frm.Items.Item("6").Click();
                        }
                        catch { }
                        exChck.DataBind.SetBound(true, "", "U_Expiry");
                        conChck.DataBind.SetBound(true, "", "U_Consume");
                        // In UDS mode the shelf time source is named U_ShelfT, while in
                        // DBDataSource mode the column is U_ShelfTime, so the two names must not
                        // be swapped.
                        shelfTxt.DataBind.SetBound(true, "", "U_ShelfT");


                        instTxt.DataBind.SetBound(true, "", "U_InspDays");

                        expTxt.DataBind.SetBound(true, "", "U_ExpWarn");

                        conTxt.DataBind.SetBound(true, "", "U_ConsWarn");
                        expEval.DataBind.SetBound(true, "", "U_ExpTyp");
                        expTmpl.DataBind.SetBound(true, "", "U_ExpTmpl");


                        // Every control is made read-only in UDS mode, because all of them then
                        // show inherited configuration values.
                        frm.Items.Item("ConDateCbx").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("ConDateCbx").Enabled = false;
                        frm.Items.Item("ShelfEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("ShelfEdt").Enabled = false;
                        frm.Items.Item("InsEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("InsEdt").Enabled = false;
                        frm.Items.Item("wpexEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("wpexEdt").Enabled = false;
                        frm.Items.Item("wpcoEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("wpcoEdt").Enabled = false;
                        frm.Items.Item("ExpDateCbx").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("ExpDateCbx").Enabled = false;
                        frm.Items.Item("ExpEval").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("ExpEval").Enabled = false;
                        // ExpETmp gets its auto-managed attribute here, but its Enabled flag is
                        // only set after the evaluation type has been read below.
                        frm.Items.Item("ExpETmp").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);

                        var evalV = frm.DataSources.UserDataSources.Item("U_ExpTyp").ValueEx.Trim();
                        frm.Items.Item("ExpETmp").Enabled = false;
                        break;
                    case BindingType.DBDataSource:
                        // Each control is bound to the column of the same name in tableName, apart
                        // from the shelf time column.
                        exChck.DataBind.SetBound(true, tableName, "U_Expiry");
                        conChck.DataBind.SetBound(true, tableName, "U_Consume");
                        shelfTxt.DataBind.SetBound(true, tableName, "U_ShelfTime");
                        instTxt.DataBind.SetBound(true, tableName, "U_InspDays");
                        expTxt.DataBind.SetBound(true, tableName, "U_ExpWarn");
                        conTxt.DataBind.SetBound(true, tableName, "U_ConsWarn");
                        expEval.DataBind.SetBound(true, tableName, "U_ExpTyp");
                        expTmpl.DataBind.SetBound(true, tableName, "U_ExpTmpl");

                        // The two checkboxes, shelf time, inspection days and the evaluation type
                        // combo are always editable in this mode.
                        frm.Items.Item("ExpDateCbx").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("ExpDateCbx").Enabled = true;
                        frm.Items.Item("ConDateCbx").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("ConDateCbx").Enabled = true;
                        frm.Items.Item("ShelfEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("ShelfEdt").Enabled = true;
                        frm.Items.Item("InsEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("InsEdt").Enabled = true;
                        // Each warning period can be edited only while its checkbox is ticked. For
                        // example, with U_Expiry ticked wpexEdt is enabled; with it unticked
                        // wpexEdt stays read-only even in this mode. The check uses the state
                        // right after binding, so later clicks on a checkbox do not change it
                        // through this method.
                        frm.Items.Item("wpexEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, exChck.Checked ? SAPbouiCOM.BoModeVisualBehavior.mvb_True : SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("wpexEdt").Enabled = exChck.Checked;
                        frm.Items.Item("wpcoEdt").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, conChck.Checked ? SAPbouiCOM.BoModeVisualBehavior.mvb_True : SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("wpcoEdt").Enabled = conChck.Checked;
                        frm.Items.Item("ExpEval").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        frm.Items.Item("ExpEval").Enabled = true;

                        // Reads U_ExpTyp from the first row (offset 0) of the table's data source
                        // and trims it. The template field is editable only for the exact value
                        // "Q": a value of " Q" trims to "Q" and enables it, while "" or any other
                        // code leaves it read-only.
                        var v = frm.DataSources.DBDataSources.Item(tableName).GetValue("U_ExpTyp", 0).Trim();
                        frm.Items.Item("ExpETmp").SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, v == "Q" ? SAPbouiCOM.BoModeVisualBehavior.mvb_True : SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        frm.Items.Item("ExpETmp").Enabled = v == "Q";
                        break;
                    default:
                        // Neither binding value matches here, so nothing on the form changes.
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrown unchanged so the caller can handle the failure.
                throw;
            }
        }

        /// <summary>
        /// Binds the batch queue combo box btchQu either to the BatchQueue user data source,
        /// read-only, or to the U_BatchQueue column of table p, editable.
        /// </summary>
        [Log]
        internal static void BindBatchQueue(BindingType bindingType, string p, Form frm)
        {
            try
            {
                // Only the Item is kept; its Specific object is cast to ComboBox when it is bound.
                // If the control is not a ComboBox the cast gives null and the call throws.
                var bind = frm.Items.Item("btchQu");
                switch (bindingType)
                {
                    case BindingType.UDS:
                        // The focus click is not wrapped in its own try here, so if the target
                        // item is missing the exception goes to the catch below and binding stops.
                        if (p == "@CT_PF_OIDT")
                            frm.Items.Item("idtRmkTbx").Click();
                        else
                            frm.Items.Item("6").Click();
                        (bind.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, "", "BatchQueue");
                        // Read-only while the queue is inherited from configuration.
                        bind.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        bind.Enabled = false;
                        break;
                    case BindingType.DBDataSource:
                        (bind.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, p, "U_BatchQueue");
                        // Editable when the queue comes from the table's own column.
                        bind.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        bind.Enabled = true;
                        break;
                    default:
                        // Neither binding value matches here, so nothing on the form changes.
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrown unchanged so the caller can handle the failure.
                throw;
            }
        }

        /// <summary>
        /// Binds four default status combo boxes, two for SAP batch status and QC status and two
        /// for the add-on's batch status and QC status, all in the same mode.
        /// </summary>
        [Log]
        internal static void BindBatchStatus(BindingType bindingType, string p, Form frm)
        {
            try
            {
                // All four items are fetched first, so a missing UID fails before any combo box is
                // rebound.
                var bindBS = frm.Items.Item("GRBSCbx");
                var bindQAS = frm.Items.Item("GRQACbx");
                var bindPFBS = frm.Items.Item("PFBSCbx");
                var bindPFQAS = frm.Items.Item("PFQACbx");
                switch (bindingType)
                {
                    case BindingType.UDS:
                        // The focus click is not guarded, so if it fails none of the four combo
                        // boxes is rebound.
                        if (p == "@CT_PF_OIDT")
                            frm.Items.Item("idtRmkTbx").Click();
                        else
                            frm.Items.Item("6").Click();
                        (bindBS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, "", "GIBtchStat");
                        // Each combo box is bound and then disabled in turn; the UDS names match
                        // the sources filled by InitUDS.
                        bindBS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        bindBS.Enabled = false;

                        (bindQAS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, "", "GIQCStat");
                        bindQAS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        bindQAS.Enabled = false;

                        (bindPFBS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, "", "PFBtchStat");
                        bindPFBS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        bindPFBS.Enabled = false;

                        (bindPFQAS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, "", "PFQCStat");
                        bindPFQAS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                        bindPFQAS.Enabled = false;
                        break;
                    case BindingType.DBDataSource:
                        (bindBS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, p, "U_SapDfBS");
                        // In table mode the columns are U_SapDfBS, U_SapDfQCS, U_PFDfBS and
                        // U_PFDfQCS of table p, each made editable.
                        bindBS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        bindBS.Enabled = true;

                        (bindQAS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, p, "U_SapDfQCS");
                        bindQAS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        bindQAS.Enabled = true;

                        (bindPFBS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, p, "U_PFDfBS");
                        bindPFBS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        bindPFBS.Enabled = true;

                        (bindPFQAS.Specific as SAPbouiCOM.ComboBox).DataBind.SetBound(true, p, "U_PFDfQCS");
                        bindPFQAS.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                        bindPFQAS.Enabled = true;
                        break;
                    default:
                        // Neither binding value matches here, so nothing on the form changes.
                        break;
                }

            }
            catch (Exception ex)
            {
                // Rethrown unchanged so the caller can handle the failure.
                throw;
            }
        }

        /// <summary>
        /// Binds the "create batches on MOR status" checkbox and its point combo box. The mode
        /// comes from a flag and not a BindingType: inherit true shows the configuration values
        /// read-only, and false binds table columns for editing.
        /// </summary>
        [Log]
        internal static void BindBatchCreationByMORStatus(bool inherit, string tableName, Form form)
        {
            try
            {
                // The Items collection is taken once so that it can be released in the finally
                // block along with the controls.
                var items = form.Items;
                var bind = items.Item("btchCrCbx");
                // The as casts give null if the items are not of the expected control types; the
                // SetBound calls would then throw and the exception would be rethrown.
                SAPbouiCOM.CheckBox enableBatchCreationOnMORStatus = bind.Specific as SAPbouiCOM.CheckBox;
                var bindPoint  = items.Item("BCrtecom");
                SAPbouiCOM.ComboBox batchCreationPoint = bindPoint.Specific as SAPbouiCOM.ComboBox;
                try
                {
                    // Casts the flag to the enum through its default numbering: true gives 0,
                    // which is UDS, and false gives 1, which is DBDataSource. Reordering the enum
                    // members would change this mapping.
                    switch ((BindingType)(inherit ? 0 : 1))
                    {
                        case BindingType.UDS:
                            // The focus click is not guarded, so a failure here skips binding; the
                            // finally block still runs.
                            if (tableName == "@CT_PF_OIDT")
                                form.Items.Item("idtRmkTbx").Click();
                            else
                                form.Items.Item("6").Click();
                            (enableBatchCreationOnMORStatus).DataBind.SetBound(true, "", "GIBtchCrte");
                            // Checkbox and combo box are both read-only while inheriting
                            // configuration.
                            bind.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                            bind.Enabled = false;
                            (batchCreationPoint).DataBind.SetBound(true, "", "GIBtchPont");
                            bindPoint.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_False);
                            bindPoint.Enabled = false;
                            break;
                        case BindingType.DBDataSource:
                            (enableBatchCreationOnMORStatus).DataBind.SetBound(true, tableName, "U_BatchCreate");
                            bind.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                            bind.Enabled = true;
                            ((batchCreationPoint).DataBind).SetBound(true, tableName, "U_GenBatchPoint");
                            bindPoint.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, 1, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                            bindPoint.Enabled = true;
                            break;
                        default:
                            // Neither binding value matches here, so nothing on the form changes.
                            break;
                    }
                }
                finally
                {
                    // Releases the five COM references whether or not binding threw, so none of
                    // these local objects may be used after this point; the other methods here do
                    // not release theirs.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(new object[] { batchCreationPoint, bindPoint, enableBatchCreationOnMORStatus, bind, items });
                }
            }
            catch (Exception ex)
            {
                // Rethrown unchanged so the caller can handle the failure.
                throw;
            }
        }
    }
}
