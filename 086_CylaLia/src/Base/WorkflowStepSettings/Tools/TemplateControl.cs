/*
 * Builds preset descriptions of the controls used on workflow step screens, such as labels, text
 * boxes, quantity boxes, image buttons, combos and date pickers, each with a fixed font, size,
 * position, data binding and property-binding string. Each nested class is created lazily through
 * its static Manager property and holds one Random, which adds a number from 1 to 999 to most
 * control names. Buttons also get local or remote actions whose return strings name a workflow
 * target. Local actions move between steps or open a calculator, and remote actions call an API
 * path and write the result back into a workflow object.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Tools.Documents;
using System;
using System.Drawing;

namespace CylaLia.Base.WorkflowStepSettings.Tools
{
    /// <summary>
    /// Has no members of its own; it only groups the nested template classes.
    /// </summary>
    public class TemplateControl
    {
        /// <summary>
        /// Holds the receipt-screen templates; GetWorkFlowUid ties its removal button to four
        /// transaction kinds.
        /// </summary>
        public class GoodsReceipt
        {
            /// <summary>
            /// Each manager keeps a single Random, so the name suffixes from one instance come from
            /// one running sequence rather than from freshly seeded generators.
            /// </summary>
            private System.Random _random { get; set; }

            private static GoodsReceipt _manager { get; set; }

            /// <summary>
            /// Creates the instance on the first get and returns that same instance afterwards; the
            /// constructor is public, so separately created instances have their own Random.
            /// </summary>
            public static GoodsReceipt Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new GoodsReceipt();
                    }
                    return _manager;
                }
            }

            public GoodsReceipt()
            {
                _random = new System.Random();
            }

            /// <summary>
            /// Random.Next excludes its upper bound, so the suffix is 1 to 999; for example, 42
            /// turns "lblTemplate" into "lblTemplate42".
            /// </summary>
            private int GetRamdomNumber()
            {
                return _random.Next(1, 1000);
            }

            /// <summary>
            /// Labels sit at Left 5 with width 80, covering 5 to 85, and most input templates start
            /// at Left 86 with width 152, covering 86 to 238, giving a label column and an input
            /// column.
            /// </summary>
            public FactoryLabelControl GetLabel()
            {
                return new FactoryLabelControl("lblTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 8,
                    Height = 16,
                    With = 80,
                    Left = 5
                };
            }

            public FactoryControl GetTextBox()
            {
                // Plain text box in the input column with no BindField or binding string, so the
                // caller sets any binding.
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
            /// Uses the fixed name "tbxDistNumber" with no random suffix, binds DistNumber and sets
            /// an explicitly empty binding string.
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
                    CustomPropertyBinding = string.Empty
                };
            }

            /// <summary>
            /// Width 240 spans both columns, and height 4 makes it a thin strip compared with the
            /// 18-high extra-field icon.
            /// </summary>
            public FactoryControl GetIcon()
            {
                return new FactoryIconControl("iconTemplate" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 0,
                    Height = 4,
                    With = 240,
                };
            }

            /// <summary>
            /// Binds Quantity; in the binding string, entries are separated by ";" and each one
            /// links a control property such as ReadOnly to a flag such as BlockChangeQtyManual.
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
                    CustomPropertyBinding = "ReadOnly=BlockChangeQtyManual;UpDownAlign=UpDownAlignQtyBox"
                };
            }

            /// <summary>
            /// Same layout as the standard quantity box, but it binds QuantityCatchWeight and has
            /// no ReadOnly entry, so BlockChangeQtyManual does not lock it.
            /// </summary>
            public FactoryControl GetQuantityCatchWeightSmallTbx()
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
                    BindField = "QuantityCatchWeight",
                    CustomPropertyBinding = "UpDownAlign=UpDownAlignQtyBox"
                };
            }

            /// <summary>
            /// Adds a Minimum of -100000000 to the standard quantity bindings, so the box can hold
            /// negative quantities.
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
                    CustomPropertyBinding = "Minimum=-100000000;ReadOnly=BlockChangeQtyManual;UpDownAlign=UpDownAlignQtyBox"
                };
            }

            /// <summary>
            /// Bin location box; ReadOnly follows BinEnabled, and Enabled uses the expression
            /// "BlockLocation eq false".
            /// </summary>
            public FactoryControl GetTextBoxLocation()
            {
                FactoryTextBoxControl e = new FactoryTextBoxControl("tbxLocation" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 10,
                    Height = 19,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    BindField = "BinCode",
                    CustomPropertyBinding = "ReadOnly=BinEnabled;Enabled=BlockLocation eq false"
                };
                // The local action returns "Workflow:BinLocation.Next", which names the
                // BinLocation step together with Next.
                LocalAction act = new LocalAction();
                act.SetReturn("Workflow:BinLocation.Next");
                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// Sits at Left 57 with width 28, ending at 85 just before the input column, and Top 60
            /// next to the quantity box at Top 64. "!" negates the flag, so the button shows only
            /// when manual quantity changes are not blocked.
            /// </summary>
            public FactoryButtonImgControl GetBtnCalculator()
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnCalculator" + GetRamdomNumber())
                {
                    DefaultImage = "calculator.png",
                    PressedImage = "calculator_grey.png",
                    Enabled = true,
                    Height = 28,
                    With = 28,
                    FontColor = 0,
                    Left = 57,
                    Top = 60,
                    CustomPropertyBinding = "Visible=!BlockChangeQtyManual"
                };
                LocalAction act = new LocalAction();
                act.SetReturn("Workflow.Calculator");
                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// Same button as GetBtnCalculator except that its action returns
            /// "Workflow.CalculatorCatchWeight", matching the catch-weight quantity box.
            /// </summary>
            public FactoryButtonImgControl GetBtnCalculatorCatchWeight()
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnCalculator" + GetRamdomNumber())
                {
                    DefaultImage = "calculator.png",
                    PressedImage = "calculator_grey.png",
                    Enabled = true,
                    Height = 28,
                    With = 28,
                    FontColor = 0,
                    Left = 57,
                    Top = 60,
                    CustomPropertyBinding = "Visible=!BlockChangeQtyManual"
                };
                LocalAction act = new LocalAction();
                act.SetReturn("Workflow.CalculatorCatchWeight");
                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// Fixed name "btnGenBatch"; it shows only when ShowEditQty is false.
            /// </summary>
            public FactoryButtonImgControl GetBtnBatchGenerator()
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnGenBatch")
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
                // Sends the current workflow object as content and uses that same path,
                // Workflow.Object, as the return target for the call.
                RemoteAction act = new RemoteAction("api/batchnumbers/GenerateNew");
                act.SetReturn("Workflow.Object");
                act.AddParameter(new ContentParameter("Workflow.Object"));

                e.AddAction(act);
                return e;
            }

            public FactoryButtonImgControl GetBtnSerialGenerator()
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnGenSerial")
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
                // Same pattern as the batch generator, but it calls the serial-number endpoint
                // under the fixed name "btnGenSerial".
                RemoteAction act = new RemoteAction("api/SerialNumbers/generate");
                act.SetReturn("Workflow.Object");
                act.AddParameter(new ContentParameter("Workflow.Object"));
                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// The caller supplies the horizontal position, while Top 272 puts the button in the
            /// bottom row with the back and remove buttons.
            /// </summary>
            public FactoryButtonImgControl GetBtnNextLocalNext(string nextStep,int leftPosition)
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnNext" + GetRamdomNumber())
                {
                    DefaultImage = "forward.png",
                    PressedImage = "forward_down.png",
                    Enabled = true,
                    Height = 42,
                    With = 42,
                    FontColor = 0,
                    Left = leftPosition,
                    Top = 272
                };
                LocalAction act = new LocalAction();
                // If nextStep is null or empty, the return is the generic "Workflow.Next"; a step
                // name such as "Receipt" gives "Workflow:Receipt.Next" instead.
                if (string.IsNullOrEmpty(nextStep))
                {
                    act.SetReturn("Workflow.Next");
                }
                else
                {
                    act.SetReturn("Workflow:" + nextStep + ".Next");
                }
               
                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// Mirrors GetBtnNextLocalNext with back images and Back targets.
            /// </summary>
            public FactoryButtonImgControl GetBtnBackLocalBack(string backStep, int leftPosition)
            {
                FactoryButtonImgControl e = new FactoryButtonImgControl("btnBack" + GetRamdomNumber())
                {
                    DefaultImage = "back.png",
                    PressedImage = "back_down.png",
                    Enabled = true,
                    Height = 42,
                    With = 42,
                    FontColor = 0,
                    Left = leftPosition,
                    Top = 272
                };

                LocalAction act = new LocalAction();

                // If backStep is null or empty, the return is "Workflow.Back"; otherwise it is
                // "Workflow:" plus the step name plus ".Back".
                if (string.IsNullOrEmpty(backStep))
                {
                    act.SetReturn("Workflow.Back");
                }
                else
                {
                    act.SetReturn("Workflow:" + backStep + ".Back");
                }

                e.AddAction(act);
                return e;
            }

            /// <summary>
            /// Uses the same font and geometry as the generic text box, so it can be placed in the
            /// input column.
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
                    FontStyle = FontStyle.Regular,

                };
            }

            /// <summary>
            /// Combo whose rows come from DateBindURL; ValueMember names the value field and
            /// DisplayMember the shown field of each row.
            /// </summary>
            public FactoryControl GetBnQCStatus()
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
                    ValueMember = "QCStatueValue",
                    DisplayMember = "BnQCStatus",
                    DateBindURL = "api/batchserialinfo/GetListQCStatusPickReceipt"
                };
            }

            /// <summary>
            /// Same combo layout as the QC status combo, but filled from the status list endpoint.
            /// </summary>
            public FactoryControl GetBnStatus()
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
                    ValueMember = "BnStatusValue",
                    DisplayMember = "BnStatus",
                    DateBindURL = "api/batchserialinfo/GetListStatusPickReceipt"
                };
            }

            /// <summary>
            /// The URL ends in "/" and nothing is appended here; it returns the concrete
            /// FactoryCTCombo type instead of FactoryControl.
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
                    DateBindURL = "api/udf/validvalues/"
                };
            }

            /// <summary>
            /// Picker version of the UDF combo with the same fields and URL.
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
                    DateBindURL = "api/udf/validvalues/"
                };
            }

            /// <summary>
            /// Quantity box in text-box sizing (font 9, height 18) with no BindField or binding
            /// string.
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
                    Top = 64
                };
            }

            /// <summary>
            /// Resolves the workflow name first, so an unmapped transaction throws
            /// NotImplementedException before any control is built; for example, PurchaseDelivery
            /// gives the path "api/GoodsReceiptPO/RemoveSubLine". The fixed-name button at Left 99
            /// shows only while ShowEditQty is true.
            /// </summary>
            public FactoryButtonImgControl GetBtnRemoveSerial(CylaLia.Tools.Documents.TransactionWMS transaction)
            {
                string workFlowUid = GetWorkFlowUid(transaction);

                FactoryButtonImgControl e = new FactoryButtonImgControl("btnRemoveSerial")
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
                // Sends the root object and the current object, and returns into the root object,
                // which holds the sub-lines.
                RemoteAction removeSubLine = new RemoteAction("api/" + workFlowUid + "/RemoveSubLine");
                removeSubLine.SetReturn("Workflow:[{Root}].Object");
                removeSubLine.AddParameter(new ContentParameter("Workflow:[{Root}].Object"));
                removeSubLine.AddParameter(new ContentParameter("Workflow.Object"));

                // Sends the parent object and the current object, and returns into the current
                // object.
                RemoteAction refreshItemData = new RemoteAction("api/" + workFlowUid + "/RefreshItemData");
                refreshItemData.SetReturn("Workflow.Object");
                refreshItemData.AddParameter(new ContentParameter("Workflow:[{Parent}].Object"));
                refreshItemData.AddParameter(new ContentParameter("Workflow.Object"));

                LocalAction localBackStep = new LocalAction();
                localBackStep.SetReturn("Workflow:StorageInfo.Back");
                // The two local actions have opposite conditions on ReturnMainWorkflow, "False"
                // and "True", so at most one of them matches a given value.
                localBackStep.SetCondition(new ConditionClass() { Field = "ReturnMainWorkflow", Value = "False" });

                LocalAction localQuitStep = new LocalAction();
                // Quits the resolved workflow, for example "Workflow:GoodsReceiptPO.Quit".
                localQuitStep.SetReturn("Workflow:" + workFlowUid + ".Quit");
                localQuitStep.SetCondition(new ConditionClass() { Field = "ReturnMainWorkflow", Value = "True" });

                // Actions are added in this order, so both remote calls are listed before the two
                // navigation actions.
                e.AddAction(removeSubLine);
                e.AddAction(refreshItemData);
                e.AddAction(localBackStep);
                e.AddAction(localQuitStep);

                return e;
            }

            /// <summary>
            /// Fixed name "tbxClassification" bound to Classification; it is enabled only when
            /// ShowEditQty is false.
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
                    CustomPropertyBinding = "Enabled=!ShowEditQty"
                };
            }

            /// <summary>
            /// Spans both columns like GetIcon but is 18 high, the same as a text box row.
            /// </summary>
            public FactoryControl GetIconExtraField()
            {
                return new FactoryIconControl("iconExtraField" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 0,
                    Height = 18,
                    With = 240,
                };
            }

            /// <summary>
            /// Label in the label column bound to ExtraField instead of fixed text.
            /// </summary>
            public FactoryLabelControl GetExtraField()
            {
                return new FactoryLabelControl("lblExtraField" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 8,
                    Height = 16,
                    With = 80,
                    Left = 5,
                    BindField = "ExtraField"
                };
            }

            /// <summary>
            /// Maps each supported transaction to the workflow name used in API paths and Quit
            /// targets, and throws for any other value.
            /// </summary>
            private string GetWorkFlowUid(CylaLia.Tools.Documents.TransactionWMS transaction)
            {
                switch (transaction)
                {
                    case TransactionWMS.PurchaseDelivery:
                        return "GoodsReceiptPO";
                    case TransactionWMS.GoodsReceipt:
                        return "GoodsReceipt";
                    case TransactionWMS.ProductionReceipt:
                        return "SAPProductionReceipt";
                    case TransactionWMS.PickReceipt:
                        return "PFPickReceipt";
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Holds only a bin location template for pick receipts, with its own lazily created
        /// Manager and Random.
        /// </summary>
        public class PFPickReceipt
        {
            private System.Random _random { get; set; }

            private static PFPickReceipt _manager { get; set; }

            public static PFPickReceipt Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new PFPickReceipt();
                    }
                    return _manager;
                }
            }

            public PFPickReceipt()
            {
                _random = new Random();
            }

            private int GetRamdomNumber()
            {
                return _random.Next(1, 1000);
            }

            /// <summary>
            /// Differs from GoodsReceipt.GetTextBoxLocation only in the Enabled entry, which here
            /// is the negation "!BinLocationTbxDisabled".
            /// </summary>
            public FactoryControl GetTextBoxLocation()
            {
                FactoryTextBoxControl e = new FactoryTextBoxControl("tbxLocation" + GetRamdomNumber())
                {
                    Enabled = true,
                    FontSize = 10,
                    Height = 19,
                    With = 152,
                    FontColor = 0,
                    Left = 86,
                    BindField = "BinCode",
                    CustomPropertyBinding = "ReadOnly=BinEnabled;Enabled=!BinLocationTbxDisabled"
                };
                LocalAction act = new LocalAction();
                act.SetReturn("Workflow:BinLocation.Next");
                e.AddAction(act);
                return e;
            }
        }

        /// <summary>
        /// Templates for serialization attribute screens, with their own singleton and Random.
        /// </summary>
        public class Serialization
        {
            private System.Random _random { get; set; }

            private static Serialization _manager { get; set; }

            public static Serialization Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new Serialization();
                    }
                    return _manager;
                }
            }

            public Serialization()
            {
                _random = new System.Random();
            }
            
            private int GetRamdomNumber()
            {
                return _random.Next(1, 1000);
            }

            /// <summary>
            /// attributeCode is appended to the valid-values URL; for example, "COLOR" gives
            /// "api/Serialization/ValidValues/COLOR", and a null code adds nothing because string
            /// concatenation treats null as empty. UrlContent names the Sequence workflow's object
            /// as content for the request.
            /// </summary>
            public FactoryCTSerializationCombo GetCTCombo(string attributeCode)
            {
                return new FactoryCTSerializationCombo("ctCombo" + GetRamdomNumber())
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
                    DateBindURL = "api/Serialization/ValidValues/"+attributeCode,
                    UrlContent= "Workflow:[{Sequence}].Object"
                };
            }
        }
    }
}
