/*
 * Maps manufacturing order wizard link rows between their document child bean and a plain model,
 * in both directions. ToModel copies every field, line number included, plus user-defined fields
 * onto a new model. Update, FillNew and FillNewExtended write back onto the given bean only the
 * fields the model actually sets, then its user-defined fields, and return that same bean.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardRcmsLinksSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardRcmsLinks, IManufacturingOrderWizardRcmsLinks>
    {
        public override ManufacturingOrderWizardRcmsLinks ToModel(IManufacturingOrderWizardRcmsLinks udoChild)
        {
            // The parent is read and discarded; a child that is not an IAdvancedUDOChildBean makes
            // the cast yield null and this line throw NullReferenceException.
            IUDOBean _ = (udoChild as IAdvancedUDOChildBean).Parent;
            ManufacturingOrderWizardRcmsLinks model = new ManufacturingOrderWizardRcmsLinks();
            model.U_OrderRcmCode = udoChild.U_OrderRcmCode;
            model.U_BaseLineNum = udoChild.U_BaseLineNum;
            model.U_Qty = udoChild.U_Qty;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        public override IManufacturingOrderWizardRcmsLinks Update(IManufacturingOrderWizardRcmsLinks udoChild, ManufacturingOrderWizardRcmsLinks model)
        {
            IUDOBean _ = (udoChild as IAdvancedUDOChildBean).Parent;

            // Null or empty model values leave the bean's current value in place, so a partial
            // model changes only what it carries.
            if (model.U_OrderRcmCode != null) udoChild.U_OrderRcmCode = model.U_OrderRcmCode;
            if (model.U_BaseLineNum.HasValue) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            // The model quantity is cast to double, the type the bean's quantity field takes.
            if (model.U_Qty.HasValue) udoChild.U_Qty = (double)model.U_Qty.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override IManufacturingOrderWizardRcmsLinks FillNew(IManufacturingOrderWizardRcmsLinks udoChild, ManufacturingOrderWizardRcmsLinks model)
        {
            IUDOBean _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_OrderRcmCode != null) udoChild.U_OrderRcmCode = model.U_OrderRcmCode;
            if (model.U_BaseLineNum.HasValue) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_Qty.HasValue) udoChild.U_Qty = (double)model.U_Qty.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IManufacturingOrderWizardRcmsLinks FillNewExtended(IManufacturingOrderWizardRcmsLinks udoChild, ManufacturingOrderWizardRcmsLinks model)
        {
            IUDOBean _ = (udoChild as IAdvancedUDOChildBean).Parent;
            // Only this path writes the line number, through the indexer and without a null check;
            // Update and FillNew never touch it.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_OrderRcmCode != null) udoChild.U_OrderRcmCode = model.U_OrderRcmCode;
            if (model.U_BaseLineNum.HasValue) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_Qty.HasValue) udoChild.U_Qty = (double)model.U_Qty.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
