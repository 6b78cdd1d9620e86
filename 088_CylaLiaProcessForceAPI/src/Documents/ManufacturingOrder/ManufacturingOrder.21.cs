using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        public override void AfterLoadToFormAltefDataLoad(SAPbouiCOM.Form frm)
        {
            base.AfterLoadToFormAltefDataLoad(frm);
            // The combo stores the level as its integer text, so the enum is cast to int before
            // comparing; any other level, or an empty value, hides the field.
            medBomNo.Item.Visible = cmbBomLevel.Value == ((int) BomLevels.SingleLevelBom).ToString();
        }

        private string GetRoutingName(string routingCode)
        {
            return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetRoutingName(Token, routingCode);
        }
    }
}
