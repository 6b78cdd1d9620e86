/*
 * Converts between order recommendation UDO documents and a plain model. ToModel copies identity
 * and typed fields from the UDO into a new model, then passes both to UDFsToModel. Update, FillNew
 * and FillNewExtended write each typed model field back only when it is non-null, then call
 * UDFsToUdo with true. FillNewExtended also first writes system fields through the string indexer.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderRecommendation;
using CylaLia.ProcessForce.API.Documents.OrderRecommendation;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OrderRecommendation
{
    using OrderRecommendation = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderRecommendation.OrderRecommendation;

    public class OrderRecommendationSerializer : ProcessForceUdoBeanSerializer<OrderRecommendation, IOrderRecommendation>
    {
        public override OrderRecommendation ToModel(IOrderRecommendation udo)
        {
            OrderRecommendation model = new OrderRecommendation();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_OrdRcmDocNo = udo.U_OrdRcmDocNo;
            model.U_CardCode = udo.U_CardCode;

            // Runs after the typed fields are set, so it receives a fully populated model.
            UDFsToModel(udo, model);
            return model;
        }

        public override IOrderRecommendation Update(IOrderRecommendation udo, OrderRecommendation model)
        {
            // A null model field leaves the existing UDO value untouched, which allows a partial
            // update from a sparse model.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // Convert.ToInt32 throws if the value cannot be converted, for example "12" gives 12
            // but "abc" fails, and any fields already assigned above stay changed on the UDO.
            if (model.U_OrdRcmDocNo != null)
                udo.U_OrdRcmDocNo = Convert.ToInt32(model.U_OrdRcmDocNo);
            if (model.U_CardCode != null)
                udo.U_CardCode = model.U_CardCode;

            // Extra fields are applied last, after the typed assignments.
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IOrderRecommendation FillNew(IOrderRecommendation udo, OrderRecommendation model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_OrdRcmDocNo != null)
                udo.U_OrdRcmDocNo = Convert.ToInt32(model.U_OrdRcmDocNo);
            if (model.U_CardCode != null)
                udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IOrderRecommendation FillNewExtended(IOrderRecommendation udo, OrderRecommendation model)
        {
            // These indexer writes are unconditional, so null model values are passed through,
            // unlike the null-guarded typed fields below.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_OrdRcmDocNo != null)
                udo.U_OrdRcmDocNo = Convert.ToInt32(model.U_OrdRcmDocNo);
            if (model.U_CardCode != null)
                udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
