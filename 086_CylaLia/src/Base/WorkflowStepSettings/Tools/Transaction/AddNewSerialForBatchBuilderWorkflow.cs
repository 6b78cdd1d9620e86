/*
 * Builds the input view for a new serial's attribute values from the serialization template of the
 * item and revision in `_value`. `PreparingFactoryViews` resets the layout state, then runs three
 * steps in a fixed order. First the template attributes are fetched and sorted into a common field
 * map and a custom field map. Then the common fields are laid out, followed by a separator icon.
 * The custom fields are laid out last, starting from `_lastTop`, which is where the common pass
 * stopped. Each field gets a label and a control chosen from its attribute settings, and its
 * default value is written into `_value` under the attribute code.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction
{

    public class AddNewSerialForBatchBuilderWorkflow : BuilderWorkflow
    {
        /// <summary>
        /// Attribute code mapped to its description, for visible template attributes flagged
        /// `U_CommonWMS` "Y"; these are laid out before the custom fields. `Dictionary.Add` throws
        /// on a duplicate code, so codes must be unique within the template.
        /// </summary>
        private Dictionary<string, string> _commonFieldsList = new Dictionary<string, string>();
        /// <summary>
        /// Seeded with the `SerialNumber` entry before any template attribute is added, so a custom
        /// attribute with the code `SerialNumber` would make `Add` throw.
        /// </summary>
        private Dictionary<string, string> _customFieldsList = new Dictionary<string, string>();

        private List<SerializationTemplateAttribute> _serializationTemplateAttributeList = new List<SerializationTemplateAttribute>();
        /// <summary>
        /// Set once in the constructor; it moves the layout down and excludes the PO and PL
        /// attributes.
        /// </summary>
        private bool isGoodsReceipt;

        /// <summary>
        /// Vertical offset added to the first control top: 0 by default and 55 for a goods receipt,
        /// so layout starts at 80 or 135.
        /// </summary>
        private int _dy;

        public AddNewSerialForBatchBuilderWorkflow(BusinessItem value, CylaLia.Connection.WMSConnection conn, CylaLia.Tools.Documents.TransactionWMS transaction) : base(value, conn, transaction)
        {

            _customFieldsList.Add("SerialNumber", "Serial Number");

            // A missing `ParentWorkflowID` falls back to an empty string, which counts as not a
            // goods receipt.
            isGoodsReceipt = value.GetValue<string>("ParentWorkflowID", "").EqualsICIC("GOODSRECEIPT");
            if (isGoodsReceipt)
            {
                _dy = 55;
            }
        }

        public override List<Factory.FactoryView> PreparingFactoryViews()
        {
            _fv = new Factory.FactoryView();
            _listViews = new List<FactoryView>();
            // Both tops start at the same value: with `_dy` 55 that is 135. `_maxTop` bounds the
            // layout at 268.
            _lastTop = 80 + _dy;
            _startTop = 80 + _dy;
            _maxTop = 268;

            PreparingWorkflow();

            // If preparation put no view into `_listViews`, the current view `_fv` is returned on
            // its own, so the result always has at least one view.
            if (_listViews.Count == 0)
            {
                _listViews.Add(_fv);
            }
            return _listViews;

        }

        private void PreparingWorkflow()
        {

            // The order matters: the two field maps must be filled before layout. The custom pass
            // also reads the `_lastTop` that the common pass leaves behind.
            GetSerializationTemplateAttributes();
            PreparingCommonField();
            PreparingCustomField();
        }

        private void GetSerializationTemplateAttributes()
        {
            // The session is taken from the `ClientToken` in the item header and is used for both
            // template lookups.
            var ws = _connection.WMSSession(_value.Header.GetValue<string>("ClientToken"));
            _serializationTemplateAttributeList = SerializationExtensions.Manager.GetSerializationTemplateAttributes(_connection, ws, _value["ItemCode"], _value["RevisionCode"], true);
            // The template code is stored on the item itself, next to the attribute values.
            _value["TemplateCode"] = SerializationExtensions.Manager.GetSerializationTemplateCode(_connection, ws, _value["ItemCode"], _value["RevisionCode"]);
            // Only for a goods receipt are PO and PL kept out of the child node and the field
            // maps. Otherwise the list is empty and nothing is excluded.
            List<string> goodsReceiptAttribs = isGoodsReceipt ? new List<string>() { "PO", "PL" } : new List<string>();

            if (isGoodsReceipt)
            {
                if (_value.Childs.Count == 0)
                {
                    _value.Childs = new SubBusinessItems();
                }

                {
                    // The node is appended and then looked up by `Id` with `FirstOrDefault`. If a
                    // node with this `Id` already exists, that earlier one is the one whose
                    // properties are replaced.
                    _value.Childs.Add(new SubBusinessItem() { Id = "SerializationTemplateAttributeList" });

                    var templateItemNode = _value.Childs.Where(x => x.Id == "SerializationTemplateAttributeList").FirstOrDefault();
                    templateItemNode.Properties.Clear();
                    BusinessProperties props = new BusinessProperties();
                    // One empty-valued property per attribute code, hidden attributes included,
                    // minus PO and PL.
                    _serializationTemplateAttributeList.ForEach(x =>
                    {
                        if (!goodsReceiptAttribs.Contains(x.U_AttributeCode))
                        {
                            props.Add(new BusinessProperty() { Name = x.U_AttributeCode, Value = "" });
                        }
                    });
                    SubBusinessItemContainer cont = new SubBusinessItemContainer() { Properties = props };
                    templateItemNode.Properties.Add(cont);
                }

            }

            foreach (var att in _serializationTemplateAttributeList)
            {
                // Hidden attributes get an empty value and no control. This check runs before the
                // PO/PL exclusion, so hidden PO and PL codes are still blanked.
                if (att.U_DisplayInWMS.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                {
                    _value[att.U_AttributeCode] = "";
                }
                else if (!goodsReceiptAttribs.Contains(att.U_AttributeCode))
                {
                    if (att.U_CommonWMS.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        _commonFieldsList.Add(att.U_AttributeCode, att.U_DescriptionWMS);
                    }
                    else
                    {
                        _customFieldsList.Add(att.U_AttributeCode, att.U_DescriptionWMS);
                    }
                }
            }
        }

        protected void PreparingCommonField()
        {
            if (_commonFieldsList.Count > 0)
            {

                // One resizer tracks the field controls and one tracks the labels. Both start at
                // the current `_lastTop` and are re-laid after each pair is added.
                ControlTopResizer fieldTop = new ControlTopResizer(_lastTop, 0);
                ControlTopResizer lableTop = new ControlTopResizer(_lastTop, 1);


                foreach (var pair in _commonFieldsList)
                {
                    if (!string.IsNullOrEmpty(pair.Key))
                    {
                        Factory.FactoryLabelControl label = TemplateControl.GoodsReceipt.Manager.GetLabel();
                        label.SetText(pair.Value);

                        var control = GetControl(pair.Key);
                        control.BindField = pair.Key;

                        _fv.AddControls(label);
                        _fv.AddControls(control);
                        lableTop.AddControl(label);
                        fieldTop.AddControl(control);

                        fieldTop.Resize();
                        lableTop.Resize();

                        // When `CheckIfAddNewView` reports true, the pair just added is dropped
                        // from both resizers but stays in `_fv`.
                        if (CheckIfAddNewView())
                        {
                            lableTop.RemoveControl(label);
                            fieldTop.RemoveControl(control);
                        }

                        _value[pair.Key] = GetDefaultValue(control);
                    }
                }

                // `_lastTop` is updated only once, after all common fields, so the custom fields
                // continue below the last common control.
                _lastTop = fieldTop.GetLastControlTop();
                AddSepareteIcon(0);
            }
        }

        protected void PreparingCustomField()
        {
            // Unlike the common pass, this runs even when the map holds only the seeded
            // `SerialNumber` entry.
            ControlTopResizer fieldTop = new ControlTopResizer(_lastTop, 0);
            ControlTopResizer lableTop = new ControlTopResizer(_lastTop, 1);

            foreach (var pair in _customFieldsList)
            {
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    Factory.FactoryLabelControl label = TemplateControl.GoodsReceipt.Manager.GetLabel();
                    label.SetText(pair.Value);

                    var control = GetControl(pair.Key);
                    control.BindField = pair.Key;

                    _fv.AddControls(label);
                    _fv.AddControls(control);
                    lableTop.AddControl(label);
                    fieldTop.AddControl(control);

                    fieldTop.Resize();
                    lableTop.Resize();

                    // Here `_lastTop` is advanced after every field. That way fresh resizers can
                    // restart from the current position when `CheckIfAddNewView` is true.
                    _lastTop = fieldTop.GetLastControlTop();

                    if (CheckIfAddNewView())
                    {
                        fieldTop = new ControlTopResizer(_lastTop, 0);
                        lableTop = new ControlTopResizer(_lastTop, 1);
                    }

                    _value[pair.Key] = GetDefaultValue(control);
                }
            }
        }

        private Factory.FactoryControl GetControl(string attributeCode)
        {
            // The code is matched case-insensitively. `SerialNumber` is not a template attribute,
            // so it falls through to a plain text box.
            SerializationTemplateAttribute serAttr = _serializationTemplateAttributeList.FirstOrDefault(prp => prp.U_AttributeCode.Equals(attributeCode, StringComparison.InvariantCultureIgnoreCase));
            if (serAttr == null)
                return TemplateControl.GoodsReceipt.Manager.GetTextBox();

            // The SQL-query flag takes priority over the data type: any attribute with
            // `U_UseSQLQuery` "Y" gets a combo keyed by its code.
            if (serAttr.U_UseSQLQuery != null && serAttr.U_UseSQLQuery.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
            {
                return TemplateControl.Serialization.Manager.GetCTCombo(attributeCode);
            }

            switch (serAttr.U_DataType)
            {
                // "D" maps to a date picker, "I" and "F" both map to the quantity text box, and
                // any other type code maps to a text box.
                case "D": return TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                case "I":
                case "F": return TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbxUDF();
                default: return TemplateControl.GoodsReceipt.Manager.GetTextBox();
            }
        }


    }
}
