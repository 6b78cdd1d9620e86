/*
 * Maps licence plate batch number child rows between the UDO bean and the model in both
 * directions. ToModel reads six fields plus the user-defined fields. Update and FillNew write back
 * four fields and skip any that are null. FillNewExtended also sets the plate code and line number
 * through the bean's string indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.LicencePlate

{
    public class LicencePlateBatchNumbersSerializer : ProcessForceUdoChildBeanSerializer<LicencePlateBatchNumbers, ILicencePlateBatchNumbers>
    {
        public override LicencePlateBatchNumbers ToModel(ILicencePlateBatchNumbers udoChild)
        {
            // Each method starts with this cast, so a row that does not implement
            // IAdvancedUDOChildBean throws a NullReferenceException before any field is copied.
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new LicencePlateBatchNumbers();
            model.U_LplCode = udoChild.U_LplCode;
            model.U_LplItmsCode = udoChild.U_LplItmsCode;
            model.U_LplBatchNumCode = udoChild.U_LplBatchNumCode;
            model.U_BnDistNumber = udoChild.U_BnDistNumber;
            model.U_Qty = udoChild.U_Qty;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;

        }

        public override ILicencePlateBatchNumbers Update(ILicencePlateBatchNumbers udoChild, LicencePlateBatchNumbers model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null model value keeps the stored one. For example, with U_LplItmsCode = 5 and
            // U_Qty null, only the item code changes. A field cannot be cleared to null this way.
            if (model.U_LplItmsCode != null) udoChild.U_LplItmsCode = model.U_LplItmsCode.Value;
            if (model.U_LplBatchNumCode != null) udoChild.U_LplBatchNumCode = model.U_LplBatchNumCode.Value;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// These are the same guarded writes as in Update, and U_LplCode and U_LineNum stay unset.
        /// Only FillNewExtended writes those two fields.
        /// </summary>
        public override ILicencePlateBatchNumbers FillNew(ILicencePlateBatchNumbers udoChild, LicencePlateBatchNumbers model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_LplItmsCode != null) udoChild.U_LplItmsCode = model.U_LplItmsCode.Value;
            if (model.U_LplBatchNumCode != null) udoChild.U_LplBatchNumCode = model.U_LplBatchNumCode.Value;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;

        }

        protected override ILicencePlateBatchNumbers FillNewExtended(ILicencePlateBatchNumbers udoChild, LicencePlateBatchNumbers model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // These indexer writes have no null check, so a null plate code or line number from
            // the model is passed to the bean as it is.
            udoChild["U_LplCode"] = model.U_LplCode;
          
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_LplItmsCode != null) udoChild.U_LplItmsCode = model.U_LplItmsCode.Value;
            if (model.U_LplBatchNumCode != null) udoChild.U_LplBatchNumCode = model.U_LplBatchNumCode.Value;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
