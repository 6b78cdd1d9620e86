/*
 * Converts text-assignment lines of item details between the API child bean and the plain model.
 * ToModel copies every field plus user-defined ones, while Update, FillNew and FillNewExtended
 * write only non-null model properties back. Dates are nullable on the model and unwrapped before
 * assignment, so a missing date leaves the bean's date unchanged. Only FillNewExtended sets
 * U_LineNum, unconditionally and through the indexer.
 */
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public class ItemDetailsTextsSerializer : ProcessForceUdoChildBeanSerializer<ItemDetailsTexts, IItemDetailsTexts>
    {
        public override ItemDetailsTexts ToModel(IItemDetailsTexts udoChild)
        {
            // Parent is read through the advanced child-bean interface, reached with an as cast.
            var udoItemDetails = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemDetails.Parent;

            var model = new ItemDetailsTexts();
 
                // All twelve text fields and U_LineNum are copied without null tests, then the
                // base-class helper adds user-defined fields before the model is returned.
                model.U_TxtCode = udoChild.U_TxtCode;
            model.U_FromDate = udoChild.U_FromDate;
            model.U_ToDate = udoChild.U_ToDate;
            model.U_AddDate = udoChild.U_AddDate;
            model.U_UpdateDate = udoChild.U_UpdateDate;
            model.U_ProdOrders = udoChild.U_ProdOrders;
            model.U_ShipDoc = udoChild.U_ShipDoc;
            model.U_PickLists = udoChild.U_PickLists;
            model.U_MSDS = udoChild.U_MSDS;
            model.U_PurOrders = udoChild.U_PurOrders;
            model.U_Returns = udoChild.U_Returns;
            model.U_Other = udoChild.U_Other;model.U_LineNum = udoChild.U_LineNum;
            
                UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a possibly partial model to an existing bean, where a null property keeps the
        /// bean's value. For example, a model with only U_ToDate set changes that one date and
        /// nothing else. U_LineNum is not touched here.
        /// </summary>
        public override IItemDetailsTexts Update(IItemDetailsTexts udoChild, ItemDetailsTexts model)
        {
            var udoItemDetails = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemDetails.Parent;

            if (model.U_TxtCode != null) { udoChild.U_TxtCode = model.U_TxtCode; }
            // Dates are unwrapped with Value after the null test, so a model cannot clear a bean
            // date this way, since null means skip.
            if (model.U_FromDate != null) { udoChild.U_FromDate = model.U_FromDate.Value;}
            if (model.U_ToDate != null) { udoChild.U_ToDate = model.U_ToDate.Value;}
            if (model.U_AddDate != null) { udoChild.U_AddDate = model.U_AddDate.Value;}
            if (model.U_UpdateDate != null) { udoChild.U_UpdateDate = model.U_UpdateDate.Value;}
            // The remaining string fields are checked only for null, so an empty string is written
            // through to the bean.
            if (model.U_ProdOrders != null) { udoChild.U_ProdOrders = model.U_ProdOrders; }
            if (model.U_ShipDoc != null) { udoChild.U_ShipDoc = model.U_ShipDoc; }
            if (model.U_PickLists != null) { udoChild.U_PickLists = model.U_PickLists; }
            if (model.U_MSDS != null) { udoChild.U_MSDS = model.U_MSDS; }
            if (model.U_PurOrders != null) { udoChild.U_PurOrders = model.U_PurOrders; }
            if (model.U_Returns != null) { udoChild.U_Returns = model.U_Returns; }
            if (model.U_Other != null) { udoChild.U_Other = model.U_Other; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same mapping as Update, for a new bean. The bodies match line for line, so edits must be
        /// made here, in Update and in FillNewExtended.
        /// </summary>
        public override IItemDetailsTexts FillNew(IItemDetailsTexts udoChild, ItemDetailsTexts model)
        {
            var udoItemDetails = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemDetails.Parent;

            if (model.U_TxtCode != null) { udoChild.U_TxtCode = model.U_TxtCode; }
            if (model.U_FromDate != null) { udoChild.U_FromDate = model.U_FromDate.Value;}
            if (model.U_ToDate != null) { udoChild.U_ToDate = model.U_ToDate.Value;}
            if (model.U_AddDate != null) { udoChild.U_AddDate = model.U_AddDate.Value;}
            if (model.U_UpdateDate != null) { udoChild.U_UpdateDate = model.U_UpdateDate.Value;}
            if (model.U_ProdOrders != null) { udoChild.U_ProdOrders = model.U_ProdOrders; }
            if (model.U_ShipDoc != null) { udoChild.U_ShipDoc = model.U_ShipDoc; }
            if (model.U_PickLists != null) { udoChild.U_PickLists = model.U_PickLists; }
            if (model.U_MSDS != null) { udoChild.U_MSDS = model.U_MSDS; }
            if (model.U_PurOrders != null) { udoChild.U_PurOrders = model.U_PurOrders; }
            if (model.U_Returns != null) { udoChild.U_Returns = model.U_Returns; }
            if (model.U_Other != null) { udoChild.U_Other = model.U_Other; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IItemDetailsTexts FillNewExtended(IItemDetailsTexts udoChild, ItemDetailsTexts model)
        {
            var udoItemDetails = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemDetails.Parent;

            // The line number is written through the indexer first and unconditionally, so the
            // model's U_LineNum value, default or not, always reaches the bean.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_TxtCode != null) { udoChild.U_TxtCode = model.U_TxtCode; }
            if (model.U_FromDate != null) { udoChild.U_FromDate = model.U_FromDate.Value;}
            if (model.U_ToDate != null) { udoChild.U_ToDate = model.U_ToDate.Value;}
            if (model.U_AddDate != null) { udoChild.U_AddDate = model.U_AddDate.Value;}
            if (model.U_UpdateDate != null) { udoChild.U_UpdateDate = model.U_UpdateDate.Value;}
            if (model.U_ProdOrders != null) { udoChild.U_ProdOrders = model.U_ProdOrders; }
            if (model.U_ShipDoc != null) { udoChild.U_ShipDoc = model.U_ShipDoc; }
            if (model.U_PickLists != null) { udoChild.U_PickLists = model.U_PickLists; }
            if (model.U_MSDS != null) { udoChild.U_MSDS = model.U_MSDS; }
            if (model.U_PurOrders != null) { udoChild.U_PurOrders = model.U_PurOrders; }
            if (model.U_Returns != null) { udoChild.U_Returns = model.U_Returns; }
            if (model.U_Other != null) { udoChild.U_Other = model.U_Other; }
            // User-defined fields are applied last with the flag set to true, matching the other
            // write methods.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
