/*
 * Builds extra controls for catch-weight quantity entry: two labels, two small quantity boxes and
 * two calculator buttons taken from the goods receipt template. PreparingFactoryView creates a
 * fresh FactoryView and fills it only for headers of type BN whose value marks a catch-weight
 * item. Label texts come from CatchWeightUoMLabelsTool, and vertical placement comes from
 * ControlTopResizer followed by fixed offsets.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.CatchWeight
{
    public class CatchWeightQuantityBuilderWorkflow : BuilderWorkflow
    {
        /// <summary>
        /// Holds the inventory unit fetched in the constructor; it stays empty unless both
        /// conditions there hold.
        /// </summary>
        string invUoMCatchWeight = string.Empty;
        public CatchWeightQuantityBuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction) : base(value, conn, transaction)
        {
            // The lookup happens only when SalesUoMFromBaseDocument is true and TransactionType
            // equals PickAndPack; their defaults, false and "", skip it.
            if (_value.GetValue<bool>("SalesUoMFromBaseDocument", false) && _value.GetValue<string>("TransactionType", "").EqualsICIC("PickAndPack"))
            {
                invUoMCatchWeight = conn.GetInventoryUoM(_value.GetValue<string>("ItemCode"));
            }
        }

        public override FactoryView PreparingFactoryView()
        {
            // Each call replaces _fv and resets _lastTop to 0, so a second call starts from an
            // empty view instead of adding to the first.
            _fv = new FactoryView();

            _lastTop = 0;
            if (_value.Header.GetValue<string>("Type").Equals("BN", System.StringComparison.InvariantCultureIgnoreCase))
            {
                PreparingBatchQtyWorkflow();
            }

            return _fv;
        }
        /// <summary>
        /// Sets texts on two newly fetched labels from the item's inventory and buy units,
        /// upper-cased. Unlike CatchWeightUoMLabelsTool there is no fallback, so a missing item
        /// gives "Qty ".
        /// </summary>
        public void CatchWeightUoMLabels()
        {
            FactoryLabelControl controlLblAdditionalQuantity = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl controlLblAdditionalCatchWeightQuantity = TemplateControl.GoodsReceipt.Manager.GetLabel();
            string itemCode = _value.Header["ItemCode"];
            var item = _connection.GetItemDetails(itemCode);
            string salesUoM = item?.Header.GetValue<string>("InvntryUom").ToUpper() ?? "";
            string buyUoM = item?.Header.GetValue<string>("BuyUnitMsr").ToUpper() ?? "";
            controlLblAdditionalQuantity.SetText($"Qty {salesUoM}");
            controlLblAdditionalCatchWeightQuantity.SetText($"Qty {buyUoM}");
        }
        private void PreparingBatchQtyWorkflow()
        {
            // Defaults to false when the flag is absent, which leaves the view empty.
            bool catchWeightItem = _value.GetValue<bool>("CatchWeightItem", false);
            if (catchWeightItem)
            {
                FactoryLabelControl controlLblAdditionalQuantity = TemplateControl.GoodsReceipt.Manager.GetLabel();
                FactoryLabelControl controlLblAdditionalCatchWeightQuantity = TemplateControl.GoodsReceipt.Manager.GetLabel();

                var controlTbxAdditionalQuantity = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
                var controlTbxAdditionalCatchWeightQuantity = TemplateControl.GoodsReceipt.Manager.GetQuantityCatchWeightSmallTbx();

                FactoryButtonImgControl controlBtnAdditionalQuantity = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();

                FactoryButtonImgControl controlBtnAdditionalCatchWeightQuantity = TemplateControl.GoodsReceipt.Manager.GetBtnCalculatorCatchWeight();

                CatchWeightUoMLabelsTool.CatchWeightUoMLabelsSet(_value, controlLblAdditionalQuantity, controlLblAdditionalCatchWeightQuantity, _connection);
                //Resize         
                ControlTopResizer controlTopResizer = new ControlTopResizer(startPosition: 174, margin: 0);
                controlTopResizer.AddControl(controlTbxAdditionalQuantity);
                controlTopResizer.AddControl(controlTbxAdditionalCatchWeightQuantity);
                // The alignment below reads each box's Top after Resize, so it must come after. If
                // the first box ends at 174, its button goes to 172 and its label to 180. The
                // second label sits 6 below its box, and that box's button is level with it.
                controlTopResizer.Resize();
                controlBtnAdditionalQuantity.Top = controlTbxAdditionalQuantity.Top - 2;
                controlLblAdditionalQuantity.Top = controlTbxAdditionalQuantity.Top + 6;
                controlBtnAdditionalCatchWeightQuantity.Top = controlTbxAdditionalCatchWeightQuantity.Top;
                controlLblAdditionalCatchWeightQuantity.Top = controlTbxAdditionalCatchWeightQuantity.Top + 6;
                // FactoryView keeps this order when it inserts the items at the front of the step.
                _fv.AddControls(controlLblAdditionalQuantity);
                _fv.AddControls(controlTbxAdditionalQuantity);
                _fv.AddControls(controlLblAdditionalCatchWeightQuantity);
                _fv.AddControls(controlTbxAdditionalCatchWeightQuantity);
                _fv.AddControls(controlBtnAdditionalQuantity);
                _fv.AddControls(controlBtnAdditionalCatchWeightQuantity);
            }
        }
    }
}
