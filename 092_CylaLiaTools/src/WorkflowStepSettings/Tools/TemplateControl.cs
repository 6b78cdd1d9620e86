/*
 * Produces preset UI control descriptors for goods-receipt style workflow screens. Callers reach
 * the nested GoodsReceipt through its lazily created shared Manager instance and call one getter
 * per control. Each call returns a new object with a preset font size, height, width and left
 * offset, and some also carry a bound field, a property-binding expression or a list of actions.
 * Most names get a random numeric suffix from the instance's Random, while a few controls always
 * use a fixed name. The builders then set Top, text or binding on the returned control before
 * adding it to a view.
 */
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.WorkflowStepSettings.Factory;
using System;
using System.Drawing;

namespace CylaLia.Tools.WorkflowStepSettings.Tools
{
    /// <summary>
    /// Holds no state of its own and only serves as the container for the nested GoodsReceipt
    /// template set.
    /// </summary>
    public class TemplateControl
    {
        public TemplateControl()
        {
        }

        public class GoodsReceipt
        {
            /// <summary>
            /// One Random per instance, created in the constructor and used by every getter that
            /// suffixes a name.
            /// </summary>
            private Random _random { get; set; }

            /// <summary>
            /// Created on the first read of Manager and then reused, so every caller going through
            /// Manager shares one instance and one Random; the public constructor can still create
            /// separate instances.
            /// </summary>
            private static GoodsReceipt _manager { get; set; }

            public static GoodsReceipt Manager
            {
                get
                {
                    if (_manager == null)
                        _manager = new GoodsReceipt();
                    return _manager;
                }
            }

            public GoodsReceipt()
            {
                _random = new Random();
            }

            /// <summary>
            /// Returns a value from 1 to 999, because Random.Next excludes its upper bound of 1000,
            /// so no suffix of 0 or 1000 appears.
            /// </summary>
            private int GetRamdomNumber()
            {
                return _random.Next(1, 1000);
            }

            /// <summary>
            /// Label 72 wide and 16 high at left 5, which ends before the left offset of 86 used by
            /// the text boxes. It returns the concrete label type so callers can call SetText
            /// without a cast.
            /// </summary>
            public FactoryLabelControl GetLabel()
            {
                return new FactoryLabelControl("lblTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 8,
                    Height = 16,
                    With = 72,
                    Left = 5,
                };
            }

            /// <summary>
            /// General text box with no BindField, so callers must bind it themselves.
            /// </summary>
            public FactoryControl GetTextBox()
            {
                return new FactoryTextBoxControl("tbxTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular
                };
            }

            /// <summary>
            /// Fixed name tbxDistNumber, so every call yields the same name. It is bound to
            /// DistNumber and carries a CustomPropertyBinding that refers to ShowEditQty.
            /// </summary>
            public FactoryControl GetTextBoxDistNumber()
            {
                return new FactoryTextBoxControl("tbxDistNumber")
                {
                    Enabled = true,
                    FontSize = 14,
                    Height = 25,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular,
                    BindField = "DistNumber",
                    CustomPropertyBinding = "Enabled=!ShowEditQty",
                };
            }

            /// <summary>
            /// Thin separator strip, 240 wide and 4 high, with font size 0. AddSepareteIcon uses
            /// its Height when it moves the layout cursor down.
            /// </summary>
            public FactoryControl GetIcon()
            {
                return new FactoryIconControl("iconTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 0,
                    Height = 4,
                    With = 240
                };
            }

            /// <summary>
            /// Quantity box bound to Quantity at top 64. Callers that reuse it for another value,
            /// like the No. Of Create box, overwrite BindField after the call.
            /// </summary>
            public FactoryControl GetQuantitySmallTbx()
            {
                return new FactoryQuantitySmallTbxControl("tbxQtySmallTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 14,
                    Height = 25,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    Top = 64,
                    BindField = "Quantity",
                };
            }

            /// <summary>
            /// Same as GetQuantitySmallTbx, including the name prefix and the Quantity binding,
            /// plus a CustomPropertyBinding setting Minimum to -100000000.
            /// </summary>
            public FactoryControl GetQuantityNegativeSmallTbx()
            {
                return new FactoryQuantitySmallTbxControl("tbxQtySmallTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 14,
                    Height = 25,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    Top = 64,
                    BindField = "Quantity",
                    CustomPropertyBinding = "Minimum=-100000000"
                };
            }

            public FactoryControl GetTextBoxLocation()
            {
                var tbx = new FactoryTextBoxControl("tbxLocation" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 10,
                    Height = 19,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    BindField = "BinCode",
                    CustomPropertyBinding = "ReadOnly=BinEnabled",
                };

                // Attaches one local action whose return is Workflow:BinLocation.Next. The action
                // is added before the box is returned.
                var localAction = new LocalAction();
                localAction.SetReturn("Workflow:BinLocation.Next");
                tbx.AddAction(localAction);
                return tbx;
            }

            /// <summary>
            /// Image button at left 57 with width 28, so its right edge at 85 lies just short of
            /// the boxes that start at left 86. Its single local action returns
            /// Workflow.Calculator.
            /// </summary>
            public FactoryButtonImgControl GetBtnCalculator()
            {
                FactoryButtonImgControl result = new FactoryButtonImgControl("btnCalculator" + GetRamdomNumber())
                {
                    DefaultImage = "calculator.png",
                    PressedImage = "calculator_grey.png",
                    Enabled = true,
                    Height = 28,
                    With = 28,
                    FontColor = 0,
                    Left = 57,
                    Top = 60
                };

                var localAction = new LocalAction();
                localAction.SetReturn("Workflow.Calculator");

                result.AddAction(localAction);
                return result;
            }

            /// <summary>
            /// Fixed name btnGenBatch. The remote call to api/batchnumbers/GenerateNew sends
            /// Workflow.Object as content and sets Workflow.Object as its return. Visibility comes
            /// from a ShowEditQty binding.
            /// </summary>
            public FactoryButtonImgControl GetBtnBatchGenerator()
            {
                FactoryButtonImgControl result = new FactoryButtonImgControl("btnGenBatch")
                {
                    DefaultImage = "batch_gen.png",
                    PressedImage = "batch_gen_down.png",
                    Enabled = true,
                    Height = 30,
                    With = 30,
                    FontColor = 0,
                    Left = 56,
                    Top = 85,
                    CustomPropertyBinding = "Visible=!ShowEditQty"
                };
                var remoteAction = new RemoteAction("api/batchnumbers/GenerateNew");
                remoteAction.SetReturn("Workflow.Object");
                remoteAction.AddParameter(new ContentParameter("Workflow.Object"));
                result.AddAction(remoteAction);
                return result;
            }

            /// <summary>
            /// Same images, geometry, binding and action wiring as the batch button. Only the name
            /// btnGenSerial and the endpoint api/SerialNumbers/generate differ.
            /// </summary>
            public FactoryButtonImgControl GetBtnSerialGenerator()
            {
                FactoryButtonImgControl result = new FactoryButtonImgControl("btnGenSerial")
                {
                    DefaultImage = "batch_gen.png",
                    PressedImage = "batch_gen_down.png",
                    Enabled = true,
                    Height = 30,
                    With = 30,
                    FontColor = 0,
                    Left = 56,
                    Top = 85,
                    CustomPropertyBinding = "Visible=!ShowEditQty"
                };
                var remoteAction = new RemoteAction("api/SerialNumbers/generate");
                remoteAction.SetReturn("Workflow.Object");
                remoteAction.AddParameter(new ContentParameter("Workflow.Object"));
                result.AddAction(remoteAction);
                return result;
            }

            /// <summary>
            /// Date picker with the same font and geometry as GetTextBox.
            /// </summary>
            public FactoryControl GetCTDatePicker()
            {
                return new FactoryCTDataPicker("ctDatePickerTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular
                };
            }

            /// <summary>
            /// Combo for user-defined fields: FldValue is its ValueMember and Desc its
            /// DisplayMember, with api/udf/validvalues/ set as DateBindURL.
            /// </summary>
            public FactoryCTCombo GetCTComboUDF()
            {
                return new FactoryCTCombo("ctComboTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular,
                    RowHeight = 20,
                    ValueMember = "FldValue",
                    DisplayMember = "Desc",
                    DateBindURL = "api/udf/validvalues/",
                };
            }

            /// <summary>
            /// Picker variant with exactly the same settings as GetCTComboUDF, differing only in
            /// type and name prefix.
            /// </summary>
            public FactoryCTComboPicker GetCTComboPickerUDF()
            {
                return new FactoryCTComboPicker("ctComboPickerTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular,
                    RowHeight = 20,
                    ValueMember = "FldValue",
                    DisplayMember = "Desc",
                    DateBindURL = "api/udf/validvalues/",
                };
            }

            /// <summary>
            /// UDF number box using the 9-point, 18-high geometry of the other UDF templates. It
            /// has no BindField.
            /// </summary>
            public FactoryControl GetQuantitySmallTbxUDF()
            {
                return new FactoryQuantitySmallTbxControl("tbxQtySmallTemplateUDF" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    Top = 64,
                };
            }

            /// <summary>
            /// Resolves the workflow id before building anything, so an unsupported transaction
            /// throws before any control is created.
            /// </summary>
            public FactoryButtonImgControl GetBtnRemoveSerial(TransactionWMS transaction)
            {
                string workFlowUid = GetWorkFlowUid(transaction);
                FactoryButtonImgControl result = new FactoryButtonImgControl("btnRemoveSerial")
                {
                    DefaultImage = "trash.png",
                    PressedImage = "trash_grey.png",
                    Enabled = true,
                    Height = 42,
                    With = 42,
                    FontColor = 0,
                    Left = 99,
                    Top = 272,
                    CustomPropertyBinding = "Visible=ShowEditQty"
                };
                // For GRPO this route is api/GoodsReceiptPO/RemoveSubLine. The call sends the
                // parent workflow's object and the current object, and returns into the parent's
                // object.
                var remoteAction = new RemoteAction("api/" + workFlowUid + "/RemoveSubLine");
                remoteAction.SetReturn("Workflow:[{Parent}].Object");
                remoteAction.AddParameter(new ContentParameter("Workflow:[{Parent}].Object"));
                remoteAction.AddParameter(new ContentParameter("Workflow.Object"));

                // A second remote call, to RefreshItemData on the same workflow id, takes the same
                // two objects and returns into the current Workflow.Object.
                var remoteAction2 = new RemoteAction("api/" + workFlowUid + "/RefreshItemData");
                remoteAction2.SetReturn("Workflow.Object");
                remoteAction2.AddParameter(new ContentParameter("Workflow:[{Parent}].Object"));
                remoteAction2.AddParameter(new ContentParameter("Workflow.Object"));

                // Two local actions with opposite conditions on ReturnMainWorkflow. With False the
                // return is Workflow:StorageInfo.Back; with True it is Quit on the transaction's
                // own workflow, for example Workflow:GoodsReceipt.Quit.
                var localAction = new LocalAction();
                localAction.SetReturn("Workflow:StorageInfo.Back");
                localAction.SetCondition(new ConditionClass() { Field = "ReturnMainWorkflow", Value = "False" });
                var localAction2 = new LocalAction();
                localAction2.SetReturn("Workflow:" + workFlowUid + ".Quit");
                localAction2.SetCondition(new ConditionClass() { Field = "ReturnMainWorkflow", Value = "True" });
                // Actions are added in this order: both remote calls first, then the two
                // conditional local actions.
                result.AddAction(remoteAction);
                result.AddAction(remoteAction2);
                result.AddAction(localAction);
                result.AddAction(localAction2);
                return result;
            }

            /// <summary>
            /// Fixed name tbxClassification. It is bound to Classification and carries the same
            /// ShowEditQty binding as the DistNumber box.
            /// </summary>
            public FactoryControl GetTextBoxClassification()
            {
                return new FactoryTextBoxControl("tbxClassification")
                {
                    Enabled = true,
                    FontSize = 9,
                    Height = 18,
                    With = 152,
                    Left = 86,
                    FontStyle = FontStyle.Regular,
                    BindField = "Classification",
                    CustomPropertyBinding = "Enabled=!ShowEditQty",
                };
            }

            /// <summary>
            /// Maps a transaction to the workflow id used in routes and in Quit targets. Any
            /// transaction other than these three throws NotImplementedException.
            /// </summary>
            private string GetWorkFlowUid(TransactionWMS transaction)
            {
                switch (transaction)
                {
                    case TransactionWMS.GRPO:
                        return "GoodsReceiptPO";

                    case TransactionWMS.GoodsReceipt:
                        return "GoodsReceipt";

                    case TransactionWMS.SAPReceiptFromProduction:
                        return "SAPProductionReceipt";

                    default:
                        throw new NotImplementedException();
                }
            }
        }
    }
}
