/*
 * Builds the entry form for a new or edited sub-line of a goods-receipt-style transaction, with a
 * batch, serial or plain-quantity layout chosen by the header's Type value. PreparingFactoryView
 * resets the shared _fv view and _lastTop, then hands off to one private builder. Each builder
 * creates template controls, stacks the edit boxes with a ControlTopResizer, places labels and
 * buttons relative to the stacked tops and adds them to _fv. It then stores the resizer's last top
 * in _lastTop before calling the base class's AddSepareteIcon, PreparingCustomField and
 * PreparingUDFField, in that order.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Base.WorkflowStepSettings.Tools.Transaction.CatchWeight;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    /// <summary>
    /// Builds one FactoryView for the sub-line held in _value, using _connection and _transaction
    /// from the base class.
    /// </summary>
    internal class NewAndEditSubLineBuilderWorkflow : CommonBuilderWorkflow
    {
        public NewAndEditSubLineBuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction) : base(value, conn, transaction)
        {
        }

        /// <summary>
        /// Type is compared case-insensitively: "BN" gives the batch layout, "SN" the serial
        /// layout, and any other value the plain layout. Type must be present and non-null, because
        /// Equals is called on it directly.
        /// </summary>
        public override FactoryView PreparingFactoryView()
        {
            // A fresh view and a zero _lastTop are needed so that a second call does not add
            // controls to, or stack below, the previous layout.
            _fv = new FactoryView();
            _lastTop = 0;

            if (((BusinessItemBase)_value).Header.GetValue<string>("Type").Equals("BN", StringComparison.InvariantCultureIgnoreCase))
            {
                PreparingBatchWorkflow();
            }
            else if (((BusinessItemBase)_value).Header.GetValue<string>("Type").Equals("SN", StringComparison.InvariantCultureIgnoreCase))
            {
                PreparingSerialWorkflow();
            }
            else
            {
                PreparingNonWorkflow();
            }

            return _fv;
        }

        private void PreparingBatchWorkflow()
        {
            var withClassification = ShowClassificationBatch();
            // True only when catch weight is enabled, the header has InvUoM set to false, and
            // BaseDocumentType is "22". Each Exists check runs before its value is read, so a
            // missing property yields false instead of a failed lookup.
            var quantityCatchWeight = CatchWeightEnabled() && ((List<BusinessProperty>)((BusinessItemBase)_value).Header).Exists((Predicate<BusinessProperty>)(k => k.Name.EqualsICIC("InvUoM"))) && !(bool)_value["InvUoM"] && ((List<BusinessProperty>)((BusinessItemBase)_value).Header).Exists((Predicate<BusinessProperty>)(k => k.Name.EqualsICIC("BaseDocumentType"))) && _value.GetValue<string>("BaseDocumentType", (string)null).EqualsICIC(22.ToString());
            // True when a serialized item comes from the GOODSRECEIPT parent workflow. In that
            // case the quantity label and box are not shown on this batch layout.
            var isSerial = ((List<BusinessProperty>)((BusinessItemBase)_value).Header).Exists((Predicate<BusinessProperty>)(k => k.Name.EqualsICIC("ParentWorkflowID"))) && ((string)_value["ParentWorkflowID"]).EqualsICIC("GOODSRECEIPT") && ((List<BusinessProperty>)((BusinessItemBase)_value).Header).Exists((Predicate<BusinessProperty>)(k => k.Name.EqualsICIC("SerializedItem"))) && _value.GetValue<bool>("SerializedItem", false);

            FactoryLabelControl qtyLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl qtyCatchWeightLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl batchLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl classificationLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl locationLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryControl qtyEdt = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            FactoryControl qtyCatchWeightEdt = TemplateControl.GoodsReceipt.Manager.GetQuantityCatchWeightSmallTbx();
            FactoryButtonImgControl calculatorBtn = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();

            FactoryControl classificationEdt = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();
            FactoryControl batchEdt = TemplateControl.GoodsReceipt.Manager.GetTextBoxDistNumber();
            FactoryButtonImgControl batchBtn = TemplateControl.GoodsReceipt.Manager.GetBtnBatchGenerator();

            FactoryControl locationEdt = _transaction == TransactionWMS.PickReceipt ? TemplateControl.PFPickReceipt.Manager.GetTextBoxLocation() : TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            qtyLbl.SetText("Quantity");
            classificationLbl.SetText("Classification");
            batchLbl.SetText("Batch");
            locationLbl.SetText("Location");

            // The resizer is seeded with 63, or with 56 when isSerial.
            ControlTopResizer resizer = new ControlTopResizer(!isSerial ? 63 : 56);

            // qtyEdt is stacked even when isSerial, so the resizer still allots it a slot although
            // it is not added to the view.
            resizer.AddControl(qtyEdt);

            if (CatchWeightEnabled())
            {
                if (quantityCatchWeight)
                {
                    // Picks UoMCatchWeight unless it is empty or "BOX", then InvntryUom if present
                    // and non-empty, otherwise "(Inv. Un.)". For example, UoMCatchWeight "BOX" and
                    // InvntryUom "KG" produce the label "Qty KG".
                    string catchWeightUoM = !string.IsNullOrEmpty(_value.GetValue<string>("UoMCatchWeight", null)) && !_value.GetValue<string>("UoMCatchWeight", null).EqualsICIC("BOX") ? _value.GetValue<string>("UoMCatchWeight", null) : ((List<BusinessProperty>)((BusinessItemBase)_value).Header).Exists((Predicate<BusinessProperty>)(k => k.Name.EqualsICIC("InvntryUom"))) && !string.IsNullOrEmpty(_value.GetValue<string>("InvntryUom", null)) ? _value.GetValue<string>("InvntryUom", null) : "(Inv. Un.)";
                    qtyLbl.SetText("Qty " + catchWeightUoM);
                    qtyCatchWeightLbl.SetText("Qty " + _value.GetValue<string>("UoM", null));
                }
                else
                {
                    // Outside the base-document-22 case, the two quantity labels are filled by the
                    // shared catch weight tool, which is given the connection.
                    CatchWeightUoMLabelsTool.CatchWeightUoMLabelsSet(_value, qtyLbl, qtyCatchWeightLbl, _connection);
                }
                resizer.AddControl(qtyCatchWeightEdt);
            }

            if (withClassification)
            {
                resizer.AddControl(classificationEdt);
            }

            resizer.AddControl(batchEdt);
            if (_value["ShowBinSelection"])
                resizer.AddControl(locationEdt);

            // A non-empty ExtraField pushes the quantity, batch, classification and location
            // controls down 18 units; otherwise the offset is 0.
            int extrafieldHigh = string.IsNullOrEmpty(_value.GetValue<string>("ExtraField", null)) ? 0 : 18;
            resizer.Resize();
            // Labels sit 6 units below their box's top and the generator button 2 units above, so
            // they line up with the box.
            qtyLbl.Top = qtyEdt.Top + 6;
            qtyCatchWeightLbl.Top = qtyCatchWeightEdt.Top + 6;
            batchLbl.Top = batchEdt.Top + 6;
            batchBtn.Top = batchEdt.Top - 2;

            if (!isSerial)
                _fv.AddControls(qtyLbl);

            _fv.AddControls(batchLbl);

            if (!isSerial)
                _fv.AddControls(qtyEdt);
            _fv.AddControls(batchEdt);
            _fv.AddControls(batchBtn);

            // A second Resize runs after the controls are added to the view. The swap below
            // depends on the tops it sets.
            resizer.Resize();
            // Swaps the two quantity boxes, so that in the base-document-22 case the catch weight
            // box takes the first slot. If qtyEdt sits at 63 and qtyCatchWeightEdt at a later top,
            // the two tops trade places.
            if (quantityCatchWeight)
            {
                var qtyTop = qtyEdt.Top;
                qtyEdt.Top = qtyCatchWeightEdt.Top;
                qtyCatchWeightEdt.Top = qtyTop;
            }

            if (isSerial)
            {
                batchEdt.FontSize = 10;
            }
            // _lastTop is read here, before the ExtraField offsets further down are added to the
            // controls' Top values.
            _lastTop = resizer.GetLastControlTop();

            if (withClassification)
            {
                classificationLbl.With = 80;
                // Classification and location get the ExtraField offset here, because the shift
                // block below moves only the quantity and batch controls.
                classificationLbl.Top = classificationEdt.Top + 2 + extrafieldHigh;
                classificationEdt.Top = classificationEdt.Top + extrafieldHigh;
                _fv.AddControls(classificationLbl);
                _fv.AddControls(classificationEdt);
            }
            if (_value["ShowBinSelection"])
            {
                locationLbl.Top = locationEdt.Top + 3 + extrafieldHigh;
                locationEdt.Top = locationEdt.Top + extrafieldHigh;
                _fv.AddControls(locationLbl);
                _fv.AddControls(locationEdt);
            }

            // When catch weight is enabled, the catch weight label and box take the place of the
            // calculator. The calculator appears only when catch weight is off and the item is not
            // serialized.
            if (CatchWeightEnabled())
            {
                _fv.AddControls(qtyCatchWeightLbl);
                _fv.AddControls(qtyCatchWeightEdt);
            }
            else if (!isSerial)
            {
                _fv.AddControls(calculatorBtn);
            }

            // Moves every quantity and batch control down by the same 18 units, including
            // calculatorBtn even when it was not added.
            if (extrafieldHigh > 0)
            {
                qtyLbl.Top += extrafieldHigh;
                batchLbl.Top += extrafieldHigh;
                qtyEdt.Top += extrafieldHigh;
                qtyCatchWeightLbl.Top += extrafieldHigh;
                qtyCatchWeightEdt.Top += extrafieldHigh;
                calculatorBtn.Top += extrafieldHigh;
                batchEdt.Top += extrafieldHigh;
                batchBtn.Top += extrafieldHigh;
            }

            // The first separator carries the ExtraField offset; the second, after the batch-type
            // custom fields, uses 0.
            AddSepareteIcon(extrafieldHigh);
            PreparingCustomField(CustomFieldItemTypeEnum.Batch);
            AddSepareteIcon(0);
            PreparingUDFField();
        }

        /// <summary>
        /// Serial layout: there is no quantity field, only a serial number box with generator and
        /// remove buttons, plus optional classification and location. The classification rule
        /// differs from the batch case.
        /// </summary>
        private void PreparingSerialWorkflow()
        {
            var withClassification = ShowClassificationSerial();

            FactoryLabelControl classificationLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl distNumberLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl locationLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();

            FactoryControl classificationEdt = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();
            FactoryControl distNumberEdt = TemplateControl.GoodsReceipt.Manager.GetTextBoxDistNumber();
            FactoryButtonImgControl distNumberBtn = TemplateControl.GoodsReceipt.Manager.GetBtnSerialGenerator();

            FactoryControl locationEdt = _transaction == TransactionWMS.PickReceipt ? TemplateControl.PFPickReceipt.Manager.GetTextBoxLocation() : TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            // The remove button depends on the current transaction. Its Top is never set here.
            FactoryButtonImgControl removeSerialBtn = TemplateControl.GoodsReceipt.Manager.GetBtnRemoveSerial(_transaction);

            classificationLbl.SetText("Classification");
            distNumberLbl.SetText("Serial");
            locationLbl.SetText("Location");
            // Only the classification, serial number and location boxes are stacked. The labels
            // and buttons are placed from the resulting tops.
            ControlTopResizer resizer = new ControlTopResizer(63);
            if (withClassification)
                resizer.AddControl(classificationEdt);
            resizer.AddControl(distNumberEdt);
            if (_value["ShowBinSelection"])
                resizer.AddControl(locationEdt);

            resizer.Resize();
            distNumberLbl.Top = distNumberEdt.Top + 6;
            distNumberBtn.Top = distNumberEdt.Top - 2;

            _fv.AddControls(distNumberLbl);
            _fv.AddControls(distNumberEdt);
            _fv.AddControls(distNumberBtn);
            _fv.AddControls(removeSerialBtn);

            // Resize runs again after the controls are added, and _lastTop comes from this second
            // pass.
            resizer.Resize();
            _lastTop = resizer.GetLastControlTop();

            if (withClassification)
            {
                classificationLbl.With = 80;
                classificationLbl.Top = classificationEdt.Top + 2;
                _fv.AddControls(classificationLbl);
                _fv.AddControls(classificationEdt);
            }
            if (_value["ShowBinSelection"])
            {
                locationLbl.Top = locationEdt.Top + 3;
                _fv.AddControls(locationLbl);
                _fv.AddControls(locationEdt);
            }

            AddSepareteIcon(0);
            // Custom fields are requested for the serial item type, between two separators.
            PreparingCustomField(CustomFieldItemTypeEnum.Serial);
            AddSepareteIcon(0);
            PreparingUDFField();
        }

        /// <summary>
        /// Layout for items that are neither batch- nor serial-managed: a quantity box with a
        /// calculator and optional location. No custom fields are added, only UDF fields.
        /// </summary>
        private void PreparingNonWorkflow()
        {
            FactoryLabelControl qtyLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl locationLbl = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryControl qtyEdt = GetQuantityTbxNonItem();
            FactoryButtonImgControl calcBtn = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();
            FactoryControl locationEdt = _transaction == TransactionWMS.PickReceipt ? TemplateControl.PFPickReceipt.Manager.GetTextBoxLocation() : TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            qtyLbl.SetText("Quantity");
            locationLbl.SetText("Location");
            ControlTopResizer resizer = new ControlTopResizer(63);

            resizer.AddControl(qtyEdt);
            if (_value["ShowBinSelection"])
                resizer.AddControl(locationEdt);

            resizer.Resize();
            // Here the label is offset by 4 units, not the 6 used for the batch and serial boxes.
            qtyLbl.Top = qtyEdt.Top + 4;

            _fv.AddControls(qtyLbl);
            _fv.AddControls(qtyEdt);
            _fv.AddControls(calcBtn);

            resizer.Resize();
            _lastTop = resizer.GetLastControlTop();

            if (_value["ShowBinSelection"])
            {
                locationLbl.Top = locationEdt.Top + 3;
                _fv.AddControls(locationLbl);
                _fv.AddControls(locationEdt);
            }

            AddSepareteIcon(0);
            PreparingUDFField();
        }

        /// <summary>
        /// Returns the quantity box that accepts negative values only when all of these hold: the
        /// transaction is GoodsReceiptPO, ParentWorkflowID equals "GoodsReceiptPO"
        /// case-insensitively, and the GRPOEnableNegativeQuantityForUnmanagedItem setting is true.
        /// The setting is read only when the first two conditions pass.
        /// </summary>
        private FactoryControl GetQuantityTbxNonItem()
        {
            // ParentWorkflowID is read without an Exists check, so it must be present when the
            // transaction is GoodsReceiptPO.
            var unmanagedNonItem = _transaction == TransactionWMS.GoodsReceiptPO && ((string)_value["ParentWorkflowID"]).ToString().Equals("GoodsReceiptPO", StringComparison.InvariantCultureIgnoreCase) && CustomConfigurationManager.GetReader(_connection).ReadBoolValue("GRPOEnableNegativeQuantityForUnmanagedItem");
            if (unmanagedNonItem)
            {
                return TemplateControl.GoodsReceipt.Manager.GetQuantityNegativeSmallTbx();
            }
            return TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
        }
    }
}
