/*
 * Builds the custom-field part of a goods-receipt style sub-line form and decides whether
 * classification inputs should appear. PreparingCustomField reads the display and standard field
 * lists for batch or serial items and picks a control for each field. It adds each label and
 * control to the shared view _fv, stacks them starting at _lastTop, and seeds _value with a
 * default that matches the control type. Callers must lay out their fixed controls and set
 * _lastTop first, so that the custom fields land below them. The two ShowClassification checks
 * query the connection only when PF is installed.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.UDF;
using CylaLia.Tools.UDF.Enums;

using CylaLia.Tools.WorkflowStepSettings.Factory;
using CylaLia.WebAPI.Model.BusinessItem;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CylaLia.Tools.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    public class CommonBuilderWorkflow : BuilderWorkflow
    {
        public CommonBuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction) : base(value, conn, transaction)
        {
        }

        /// <summary>
        /// Builds one label/control pair per listed field. For a type other than Batch or Serial
        /// the lists stay empty, so only the two empty resizers run.
        /// </summary>
        protected void PreparingCustomField(CustomFieldItemTypeEnum type)
        {
            // Both resizers start at _lastTop. Inputs go to the first and labels to the second, so
            // each column is stacked separately below the earlier controls.
            ControlTopResizer ctrTop1 = new ControlTopResizer(_lastTop, 0);
            ControlTopResizer ctrTop2 = new ControlTopResizer(_lastTop, 1);
            List<string> fldList = new List<string> { };
            List<string> fldSAPList = new List<string> { };
            string tableName = "";

            if (type == CustomFieldItemTypeEnum.Batch)
            {
                CustomFieldWorkflow.CustomFieldWorkflowReader reader = new CustomFieldWorkflow.CustomFieldWorkflowReader(_transaction, CustomFieldItemTypeEnum.Batch);
                fldList = reader.GetDisplayField().ToList();
                fldSAPList = reader.GetAvailableSAPFields();
                tableName = "OBTN";
            }
            else if (type == CustomFieldItemTypeEnum.Serial)
            {
                CustomFieldWorkflow.CustomFieldWorkflowReader reader = new CustomFieldWorkflow.CustomFieldWorkflowReader(_transaction, CustomFieldItemTypeEnum.Serial);
                fldList = reader.GetDisplayField().ToList();
                fldSAPList = reader.GetAvailableSAPFields();
                tableName = "OSRN";
            }

            foreach (var fld in fldList)
            {
                if (string.IsNullOrEmpty(fld)) continue;
                FactoryLabelControl lbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
                lbl.SetText(fld);
                FactoryControl ctr;
                // Fields in the standard list are typed by name alone, and 'Date' must appear
                // after the first character: 'ExpDate' (index 3) gets a date picker, while 'DateX'
                // (index 0) gets a text box.
                if (fldSAPList.Contains(fld))
                {
                    if (fld.IndexOf("Date") > 0)
                    {
                        ctr = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else
                    {
                        ctr = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }
                }
                else
                {
                    // Any other field is looked up as a user-defined field of tableName. When no
                    // model is found the field is skipped, and its label never reaches the view.
                    var model = UDFChecking.Manager.LoadModel(_connection, tableName, fld);
                    if (model == null) continue;
                    if (model.Type == SAPbobsCOM.BoFieldTypes.db_Date)
                    {
                        ctr = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else if (model.Type == SAPbobsCOM.BoFieldTypes.db_Float)
                    {
                        ctr = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbxUDF();
                    }
                    else if (model.ValidationType == UDFValidationTypeEnum.ValidValues)
                    {
                        // The combo's value URL is the template URL extended with tableName, a
                        // slash and the field name.
                        ctr = TemplateControl.GoodsReceipt.Manager.GetCTComboUDF();
                        ((FactoryCTCombo)ctr).DateBindURL = ((FactoryCTCombo)ctr).DateBindURL + tableName + "/" + fld;
                    }
                    else
                    {
                        ctr = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }
                }
                ctr.BindField = fld;
                _fv.AddControls(lbl);
                _fv.AddControls(ctr);
                ctrTop2.AddControl(lbl);
                ctrTop1.AddControl(ctr);
                // Seeds the business item so that each rendered field starts with a value of the
                // type its control expects.
                _value[fld] = GetDefaultValue(ctr);
            }

            ctrTop1.Resize();
            ctrTop2.Resize();
        }

        /// <summary>
        /// Returns 0.0 for the quantity UDF box, the OLE Automation zero date (30 December 1899)
        /// for date pickers, and an empty string for anything else.
        /// </summary>
        protected object GetDefaultValue(FactoryControl control)
        {
            if (control is FactoryQuantitySmallTbxControl) return 0.0;
            if (control is FactoryCTDataPicker) return DateTime.FromOADate(0);
            return "";
        }

        protected bool ShowClassificationBatch()
        {
            // Without PF installed, classification stays hidden and the database is not touched.
            // Otherwise it shows if any row's template value, cast to 36 characters, contains
            // 'Classification'.
            if (!_connection.IsPFInstalled) return false;
            return _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"@CT_PF_OBTM\" WHERE CAST(\"U_Template\" AS NVARCHAR(36)) LIKE N'%Classification%'") > 0;
        }

        protected bool ShowClassificationSerial()
        {
            // Same rule as the batch check, applied to the serial template table and its column.
            if (!_connection.IsPFInstalled) return false;
            return _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"@CT_PF_OSTM\" WHERE CAST(\"U_DistTempl\" AS NVARCHAR(36)) LIKE N'%Classification%'") > 0;
        }
    }
}
