/*
 * Appends label and control items for user-defined fields to the workflow's `suHeader` step and
 * seeds the business item with their values. `PreparingUDFField` keeps only the fields named in
 * `SelectedColumnsShowInMain`. It first reorders or trims them through `GetSortedListSourceUDF`
 * when the UDF manager is enabled. A control is then chosen for each field, bound to `UDFLine_`
 * plus the field name, and laid out from top 500. Values go into `_bi` under the same key. Combo
 * fields always take the value from `SetDefaultValueFieldFromSAP`. Other fields get a type default
 * only when the header has no such entry yet.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.SUHeader
{

    public class SUHeaderWorkflowEditor
    {
        private CylaLia.WebAPI.Model.UI.Workflows.Workflow _workflow;
        private TransactionWMS _transaction;
        private BusinessItem _bi;
        private CylaLia.Base.UDF.UDFManagerModel _UDFManagerModel;
        private List<ICustomField> _udfSourceList;

        public SUHeaderWorkflowEditor(
            CylaLia.WebAPI.Model.UI.Workflows.Workflow workflow,
            TransactionWMS transaction,
            BusinessItem bi,
            CylaLia.Base.UDF.UDFManagerModel UDFManagerModel,
            List<ICustomField> udfSourceList
            )
        {
            _workflow = workflow;
            _transaction = transaction;
            _bi = bi;
            _udfSourceList = udfSourceList;
            _UDFManagerModel = UDFManagerModel;
        }

        /// <summary>
        /// When enabled, returns only the source fields whose exact name appears in
        /// `SelectedColumnDisplay`, in ascending name order. For example, display {"B","A"} with
        /// source fields A and C gives [A]. When disabled, the source list is returned unchanged.
        /// </summary>
        private List<ICustomField> GetSortedListSourceUDF(CylaLia.Base.UDF.UDFManagerModel _UDFManagerModel, List<ICustomField> udfSourceList)
        {
            if (_UDFManagerModel.Enabled)
            {
                List<ICustomField> udfSourceListSorted = new List<ICustomField>();
                foreach (var udfName in _UDFManagerModel.SelectedColumnDisplay.OrderBy(x => x))
                {
                    ICustomField itm = udfSourceList.FirstOrDefault(prp => prp.GetName().Equals(udfName));
                    if (itm != null)
                    {
                        udfSourceListSorted.Add(itm);
                    }
                }
                return udfSourceListSorted;
            }
            return udfSourceList;
        }

        public void PreparingUDFField()
        {
            string sourceViewUDF = "@CT_WMS_OSTU";
            int _lastTop = 500;
            string stepName = "suHeader";
            Step step = _workflow.Steps.FirstOrDefault(k => k.Name.EqualsICIC(stepName));
            List<Item> items = step.Items.ToList();
            ControlTopResizer fieldTop = new ControlTopResizer(_lastTop, 0);
            ControlTopResizer lableTop = new ControlTopResizer(_lastTop, 1);


            // With nothing selected for the main view, the step's items are left untouched and
            // `_udfSourceList` is not reordered.
            if (_UDFManagerModel.SelectedColumnsShowInMain == null ||
                !_UDFManagerModel.SelectedColumnsShowInMain.Any()
                )
            {
                return;
            }

            _udfSourceList = GetSortedListSourceUDF(_UDFManagerModel, _udfSourceList);

            foreach (var itm in _udfSourceList.Where(k => _UDFManagerModel.SelectedColumnsShowInMain.Contains(k.GetName())))
            {
                string udfDescription = itm.GetDescription();
                FactoryLabelControl label = TemplateControl.GoodsReceipt.Manager.GetLabel();
                label.SetText(udfDescription);

                FactoryControl control;
                ICustomField field = itm;
                if (field != null)
                {
                    // The two named status fields are matched on both name and table, and these
                    // checks come before the type-based checks.
                    if (
                        field.GetName().Equals("BnQCStatus", StringComparison.InvariantCultureIgnoreCase)
                            &&
                        field.GetTableName().Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase)
                        )
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetBnQCStatus();
                    }
                    else if (
                        field.GetName().Equals("BnStatus", StringComparison.InvariantCultureIgnoreCase)
                            &&
                        field.GetTableName().Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase)
                        )
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetBnStatus();
                    }
                    else if (field.GetType() == CylaLia.BaseLayer.DI.BoFieldTypes.db_Date)
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else if (field.GetType() == CylaLia.BaseLayer.DI.BoFieldTypes.db_Float && field.GetSubType() == CylaLia.BaseLayer.DI.BoFldSubTypes.st_Quantity)
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbxUDF();
                    }
                    else if (field.ValidValuesMD.Any())
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetCTComboUDF();
                        (control as Factory.FactoryCTCombo).DateBindURL = (control as Factory.FactoryCTCombo).DateBindURL + sourceViewUDF + "/" + itm.GetName();
                        BusinessProperty prop = new BusinessProperty()
                        {
                            Name = field.GetName(),
                            DataType = PropertyDataType.BOString,
                            Required = false
                        };
                        _UDFManagerModel.SetDefaultValueFieldFromSAP(field.GetName(), prop, null);
                        // This value is written whether or not the key already exists on the item.
                        _bi["UDFLine_" + itm.GetName()] = prop.Value;
                    }
                    else
                    {
                        control = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }

                    // The `UDFLine_` prefix links the control to the same key used for the item's
                    // values.
                    control.BindField = "UDFLine_" + itm.GetName();

                    items.Add(label.GetControlToXML());
                    items.Add(control.GetControlToXML());
                    lableTop.AddControl(label);
                    fieldTop.AddControl(control);
                    // Existing header values are kept, so only new keys receive the type default.
                    if (
                        !_bi.Header.Exists(k => k.Name.EqualsICIC("UDFLine_" + itm.GetName()))
                        )
                    {
                        _bi["UDFLine_" + itm.GetName()] = GetDefaultValue(control);
                    }


                }
            }//foreach

            // Layout is computed once, after every pair has been added.
            fieldTop.Resize();
            lableTop.Resize();
            // The step gets its original items followed by the new label and control pairs, in
            // field order.
            step.Items = items.ToArray();

        }

        /// <summary>
        /// A quantity box defaults to 0.0 as a double, a date picker defaults to the OLE Automation
        /// date 0, and any other control defaults to an empty string.
        /// </summary>
        protected object GetDefaultValue(Factory.FactoryControl control)
        {
            if (control is Factory.FactoryQuantitySmallTbxControl)
            {
                return 0d;
            }
            else if (control is Factory.FactoryCTDataPicker)
            {
                return DateTime.FromOADate(0);
            }
            else
            {
                return "";
            }
        }


    }
}
