/*
 * Sets which controls are enabled or editable, and which grid rows are coloured, on
 * quality-control forms of the SAP Business One UI. The test pool methods read status fields from
 * the document object and leave enabled exactly the date field that matches the current status.
 * They also lock or unlock the status controls and set row colours from each sample's test status.
 * SetDatesAvailability does the same date selection through OK-mode auto-managed attributes and
 * then releases the COM references it took. The protocol and template methods hand each property
 * matrix to the shared colouring and editability helpers.
 */
using System;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        /// <summary>
        /// Toggles editability for the whole grid column at once, not for single cells.
        /// </summary>
        internal static void SetColumnEditable(GridColumn column, bool isEditable)
        {
            column.Editable = isEditable;
        }

        /// <summary>
        /// Colours the samples grid by reading U_TestStatus from SamplesDataTable at the same
        /// index, so grid rows and data table rows must line up one to one. Empty or null statuses
        /// keep their colour. Any error is logged, not shown to the user.
        /// </summary>
        private static void ColorTestPropertyGridOnQCTestPoolForm(Form form)
        {
            try
            {
                // Callers may pass any form, but only CT_PF_QCPool forms are changed.
                if (form.TypeEx == "CT_PF_QCPool")
                {
                    // If the item is not a Grid, the cast gives null, and the loop then throws
                    // into the catch below.
                    Grid grid = form.Items.Item("QctTsRMtx").Specific as Grid;
                    DataTable dataTable = form.DataSources.DataTables.Item("SamplesDataTable");

                    for (int i = 0; i < grid.Rows.Count; i++)
                    {
                        // The cast needs the cell to hold a string.
                        string status = (string)dataTable.GetValue("U_TestStatus", i);
                        if (!string.IsNullOrEmpty(status))
                        {
                            if (status == "PS")
                            {
                                // Row numbers for SetRowBackColor are offset by one, so data row 0
                                // colours grid row 1.
                                grid.CommonSetting.SetRowBackColor(i + 1, 10746566);
                            }
                            else if (status == "FL")
                            {
                                grid.CommonSetting.SetRowBackColor(i + 1, 8623857);
                            }
                            else
                            {
                                // Any non-empty status other than PS or FL falls through to this
                                // third colour.
                                grid.CommonSetting.SetRowBackColor(i + 1, 7403007);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.RegisterError(e.Message, writeToEventLog: true, e);
            }
        }

        /// <summary>
        /// Status codes outside the five cases leave every date field as it was.
        /// </summary>
        private static void SetControlsQCTestPoolForm(Form form, Documents.QualityControl.QualityControlTestPool.IQualityControlTestPool udo)
        {
            try
            {
                switch (udo.U_Status)
                {
                    case "CR":
                        form.Items.Item("CrdDatTbx").Enabled = true;
                        form.Items.Item("StrDatTbx").Enabled = false;
                        form.Items.Item("OnHDatTbx").Enabled = false;
                        form.Items.Item("WtNDatTbx").Enabled = false;
                        form.Items.Item("CldDatTbx").Enabled = false;
                        break;
                    case "ST":
                        form.Items.Item("CrdDatTbx").Enabled = false;
                        form.Items.Item("StrDatTbx").Enabled = true;
                        form.Items.Item("OnHDatTbx").Enabled = false;
                        form.Items.Item("WtNDatTbx").Enabled = false;
                        form.Items.Item("CldDatTbx").Enabled = false;
                        break;
                    case "OH":
                        form.Items.Item("CrdDatTbx").Enabled = false;
                        form.Items.Item("StrDatTbx").Enabled = false;
                        form.Items.Item("OnHDatTbx").Enabled = true;
                        form.Items.Item("WtNDatTbx").Enabled = false;
                        form.Items.Item("CldDatTbx").Enabled = false;
                        break;
                    case "WN":
                        form.Items.Item("CrdDatTbx").Enabled = false;
                        form.Items.Item("StrDatTbx").Enabled = false;
                        form.Items.Item("OnHDatTbx").Enabled = false;
                        form.Items.Item("WtNDatTbx").Enabled = true;
                        form.Items.Item("CldDatTbx").Enabled = false;
                        break;
                    case "CL":
                        form.Items.Item("CrdDatTbx").Enabled = false;
                        form.Items.Item("StrDatTbx").Enabled = false;
                        form.Items.Item("OnHDatTbx").Enabled = false;
                        form.Items.Item("WtNDatTbx").Enabled = false;
                        form.Items.Item("CldDatTbx").Enabled = true;
                        break;
                }


                // When the flag is Yes, both controls are locked. Otherwise they are unlocked
                // first and then passed to SetControlsPermission, so that call runs last on them.
                if (udo.U_AcReObligatory == Enumerators.YesNoType.Yes)
                {
                    form.Items.Item("TstStsCmb").Enabled = false;
                    form.Items.Item("PsFDatTbx").Enabled = false;
                }
                else
                {
                    form.Items.Item("TstStsCmb").Enabled = true;
                    form.Items.Item("PsFDatTbx").Enabled = true;
                    SetControlsPermission(form, new[] { "TstStsCmb", "PsFDatTbx" }, "CT_PF_QCTestStatCtrl", BoAutoManagedAttr.ama_Editable);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.RegisterError(e.Message, writeToEventLog: true, e);
            }

            // This is kept in its own try so that a failure above cannot skip it, and this error
            // is also displayed.
            try
            {
                // Only "MO" enables the field; any other value, including null, disables it.
                form.Items.Item("MnfONmTbx").Enabled = udo.U_TransType == "MO";
            }
            catch (Exception e)
            {
                ExceptionHandler.RegisterErrorAndDisplay(e.Message, writeToEventLog: true, e);
            }

        }


        /// <summary>
        /// Sets editability for OK mode through auto-managed attributes rather than the Enabled
        /// property, so the rule follows the form's mode. At most one flag becomes true. For a
        /// status outside the five cases nothing is fetched or changed.
        /// </summary>
        internal static void SetDatesAvailability(Form form, IQualityControlTest2 udo)
        {
            var createdActive = false;
            var startActive = false;
            var onHoldActive = false;
            var waitingNCMRActive = false;
            var closedActive = false;

            switch (udo.U_Status)
            {
                case Enumerators.QCDocumentStatus.Created:
                    createdActive = true;
                    break;
                case Enumerators.QCDocumentStatus.Started:
                    startActive = true;
                    break;
                case Enumerators.QCDocumentStatus.OnHold:
                    onHoldActive = true;
                    break;
                case Enumerators.QCDocumentStatus.WaitingNCMR:
                    waitingNCMRActive = true;
                    break;
                case Enumerators.QCDocumentStatus.Closed:
                    closedActive = true;
                    break;
            }

            // This check avoids the COM item lookups when no date field would be made editable.
            if (createdActive || startActive || onHoldActive || waitingNCMRActive || closedActive)
            {
                var items = form.Items;
                var crdDatTbx = items.Item("CrdDatTbx");
                var strDatTbx = items.Item("StrDatTbx");
                var onHDatTbx = items.Item("OnHDatTbx");
                var wtNDatTbx = items.Item("WtNDatTbx");
                var cldDatTbx = items.Item("CldDatTbx");

                try
                {
                    // Each field is editable in OK mode only when its flag is set. For example,
                    // Started makes only StrDatTbx editable and the other four read-only.
                    crdDatTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_Ok, createdActive ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    strDatTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_Ok, (startActive ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False));
                    onHDatTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_Ok, (onHoldActive ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False));
                    wtNDatTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_Ok, (waitingNCMRActive ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False));
                    cldDatTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoAutoFormMode.afm_Ok, (closedActive ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False));
                }
                finally
                {
                    // The release runs even when a call above throws. There is no catch here, so
                    // the exception still reaches the caller.
                    Memory.ReleaseComObject(new object[] { cldDatTbx, wtNDatTbx, onHDatTbx, strDatTbx, crdDatTbx, items });
                }
            }
        }

        /// <summary>
        /// The template form has only the test property matrix; colours are set before editability.
        /// </summary>
        internal static void SetControlsOnQCTestProtocolTemplateForm(Form form, ITestProtocolTemplate udo)
        {
            SetFontColorInMatrix(form, udo, QCMatrixKind.TestProperty, 0);
            Set_ValueTo_ColumnAsEditable(form, udo, QCMatrixKind.TestProperty, 0);
        }

        /// <summary>
        /// The protocol form runs the same two steps on both the test property and item property
        /// matrices, colouring each before setting editability.
        /// </summary>
        internal static void SetControlsOnQCTestProtocolForm(Form form, ITestProtocol udo)
        {
            SetFontColorInMatrix(form, udo, QCMatrixKind.TestProperty, 0);
            SetFontColorInMatrix(form, udo, QCMatrixKind.ItemProperty, 0);
            Set_ValueTo_ColumnAsEditable(form, udo, QCMatrixKind.TestProperty, 0);
            Set_ValueTo_ColumnAsEditable(form, udo, QCMatrixKind.ItemProperty, 0);
        }
    }
}
