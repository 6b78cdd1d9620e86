/*
 * Maps one child line of the resources accounting document between the UDO child bean and its
 * model object, in both directions. ToModel reads every named U_ field plus U_LineNum from the
 * bean into a new model, then passes the pair to the inherited UDFsToModel. Update, FillNew and
 * FillNewExtended go the other way: they write into the bean passed in and return that same bean.
 * Each of them skips any model field that is null, so a partial model changes only the fields it
 * carries. Only FillNewExtended writes U_LineNum into the bean, and it does so through the string
 * indexer before any other field.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourcesAccounting
{
    /// <summary>
    /// Binds the generic child-bean serializer base to the model type ResourcesAccountingAccounts
    /// and the bean interface IResourcesAccountingAccounts; the overrides below hold the
    /// field-by-field mapping for this pair.
    /// </summary>
    public class ResourcesAccountingAccountsSerializer : ProcessForceUdoChildBeanSerializer<ResourcesAccountingAccounts, IResourcesAccountingAccounts>
    {
        /// <summary>
        /// Builds a new model instead of filling an existing one, so every call yields a separate
        /// object, and the bean's properties are only read. There is no null check here, unlike in
        /// the write methods: a null field on the bean becomes a null field on the model, so the
        /// model mirrors the bean exactly.
        /// </summary>
        public override ResourcesAccountingAccounts ToModel(IResourcesAccountingAccounts udoChild)
        {
            // udoChild must implement IAdvancedUDOChildBean. Otherwise the as-cast yields null and
            // reading Parent throws a NullReferenceException before any field is copied, and a
            // null udoChild fails the same way.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IResourcesAccountingAccounts;
            ResourcesAccountingAccounts model = new ResourcesAccountingAccounts();
            model.U_Title = udoChild.U_Title;
            model.U_QueueTA = udoChild.U_QueueTA;
            model.U_QueueTFOA = udoChild.U_QueueTFOA;
            model.U_QueueTVOA = udoChild.U_QueueTVOA;
            model.U_SetupTA = udoChild.U_SetupTA;
            model.U_SetupTFOA = udoChild.U_SetupTFOA;
            model.U_SetupTVOA = udoChild.U_SetupTVOA;
            model.U_RunTA = udoChild.U_RunTA;
            model.U_RunTFOA = udoChild.U_RunTFOA;
            model.U_RunTVOA = udoChild.U_RunTVOA;
            model.U_StockTA = udoChild.U_StockTA;
            model.U_StockTFOA = udoChild.U_StockTFOA;
            model.U_StockTVOA = udoChild.U_StockTVOA;
            model.U_QueueTVA = udoChild.U_QueueTVA;
            model.U_QueueTFOVA = udoChild.U_QueueTFOVA;
            model.U_QueueTVOVA = udoChild.U_QueueTVOVA;
            model.U_SetupTVA = udoChild.U_SetupTVA;
            model.U_SetupTFOVA = udoChild.U_SetupTFOVA;
            model.U_SetupTVOVA = udoChild.U_SetupTVOVA;
            model.U_RunTVA = udoChild.U_RunTVA;
            model.U_RunTFOVA = udoChild.U_RunTFOVA;
            model.U_RunTVOVA = udoChild.U_RunTVOVA;
            model.U_StockTVA = udoChild.U_StockTVA;
            model.U_StockTFOVA = udoChild.U_StockTFOVA;
            model.U_StockTVOVA = udoChild.U_StockTVOVA;
            model.U_WIP = udoChild.U_WIP;
            model.U_WipOffPlAc = udoChild.U_WipOffPlAc;
            model.U_ResOffPlAc = udoChild.U_ResOffPlAc;
            // U_LineNum is read here, but Update and FillNew never write it back. Only
            // FillNewExtended sets it, through the indexer. So a round trip through ToModel and
            // Update leaves the bean's line number as it was.
            model.U_LineNum = udoChild.U_LineNum;
            // The inherited UDFsToModel gets the same bean and the model after all named fields
            // are set, and the method returns the model object itself.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a possibly partial model onto an existing bean in place and returns the same
        /// bean instance. Every field follows one rule: a non-null model value overwrites the bean,
        /// and a null one leaves the bean untouched. For example, if model.U_WIP is null and the
        /// bean holds a WIP value, the bean keeps that value after the call. This method cannot
        /// clear a field to null.
        /// </summary>
        public override IResourcesAccountingAccounts Update(IResourcesAccountingAccounts udoChild, ResourcesAccountingAccounts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IResourcesAccountingAccounts;
            // This guard on each line is what makes partial updates work. Without it, bean fields
            // the caller did not send would be overwritten with null.
            if (model.U_Title != null) udoChild.U_Title = model.U_Title;
            if (model.U_QueueTA != null) udoChild.U_QueueTA = model.U_QueueTA;
            if (model.U_QueueTFOA != null) udoChild.U_QueueTFOA = model.U_QueueTFOA;
            if (model.U_QueueTVOA != null) udoChild.U_QueueTVOA = model.U_QueueTVOA;
            if (model.U_SetupTA != null) udoChild.U_SetupTA = model.U_SetupTA;
            if (model.U_SetupTFOA != null) udoChild.U_SetupTFOA = model.U_SetupTFOA;
            if (model.U_SetupTVOA != null) udoChild.U_SetupTVOA = model.U_SetupTVOA;
            if (model.U_RunTA != null) udoChild.U_RunTA = model.U_RunTA;
            if (model.U_RunTFOA != null) udoChild.U_RunTFOA = model.U_RunTFOA;
            if (model.U_RunTVOA != null) udoChild.U_RunTVOA = model.U_RunTVOA;
            if (model.U_StockTA != null) udoChild.U_StockTA = model.U_StockTA;
            if (model.U_StockTFOA != null) udoChild.U_StockTFOA = model.U_StockTFOA;
            if (model.U_StockTVOA != null) udoChild.U_StockTVOA = model.U_StockTVOA;
            if (model.U_QueueTVA != null) udoChild.U_QueueTVA = model.U_QueueTVA;
            if (model.U_QueueTFOVA != null) udoChild.U_QueueTFOVA = model.U_QueueTFOVA;
            if (model.U_QueueTVOVA != null) udoChild.U_QueueTVOVA = model.U_QueueTVOVA;
            if (model.U_SetupTVA != null) udoChild.U_SetupTVA = model.U_SetupTVA;
            if (model.U_SetupTFOVA != null) udoChild.U_SetupTFOVA = model.U_SetupTFOVA;
            if (model.U_SetupTVOVA != null) udoChild.U_SetupTVOVA = model.U_SetupTVOVA;
            if (model.U_RunTVA != null) udoChild.U_RunTVA = model.U_RunTVA;
            if (model.U_RunTFOVA != null) udoChild.U_RunTFOVA = model.U_RunTFOVA;
            if (model.U_RunTVOVA != null) udoChild.U_RunTVOVA = model.U_RunTVOVA;
            if (model.U_StockTVA != null) udoChild.U_StockTVA = model.U_StockTVA;
            if (model.U_StockTFOVA != null) udoChild.U_StockTFOVA = model.U_StockTFOVA;
            if (model.U_StockTVOVA != null) udoChild.U_StockTVOVA = model.U_StockTVOVA;
            if (model.U_WIP != null) udoChild.U_WIP = model.U_WIP;
            if (model.U_WipOffPlAc != null) udoChild.U_WipOffPlAc = model.U_WipOffPlAc;
            if (model.U_ResOffPlAc != null) udoChild.U_ResOffPlAc = model.U_ResOffPlAc;
            // UDFsToUdo runs only after all named fields are applied, with the flag passed as
            // true, the same as in FillNew and FillNewExtended.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Has the same body as Update: null-guarded copies of the named fields, then UDFsToUdo
        /// with true. A newly created bean therefore keeps whatever values it started with for
        /// every field the model leaves null, and U_LineNum is not written here either.
        /// </summary>
        public override IResourcesAccountingAccounts FillNew(IResourcesAccountingAccounts udoChild, ResourcesAccountingAccounts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IResourcesAccountingAccounts;
            if (model.U_Title != null) udoChild.U_Title = model.U_Title;
            if (model.U_QueueTA != null) udoChild.U_QueueTA = model.U_QueueTA;
            if (model.U_QueueTFOA != null) udoChild.U_QueueTFOA = model.U_QueueTFOA;
            if (model.U_QueueTVOA != null) udoChild.U_QueueTVOA = model.U_QueueTVOA;
            if (model.U_SetupTA != null) udoChild.U_SetupTA = model.U_SetupTA;
            if (model.U_SetupTFOA != null) udoChild.U_SetupTFOA = model.U_SetupTFOA;
            if (model.U_SetupTVOA != null) udoChild.U_SetupTVOA = model.U_SetupTVOA;
            if (model.U_RunTA != null) udoChild.U_RunTA = model.U_RunTA;
            if (model.U_RunTFOA != null) udoChild.U_RunTFOA = model.U_RunTFOA;
            if (model.U_RunTVOA != null) udoChild.U_RunTVOA = model.U_RunTVOA;
            if (model.U_StockTA != null) udoChild.U_StockTA = model.U_StockTA;
            if (model.U_StockTFOA != null) udoChild.U_StockTFOA = model.U_StockTFOA;
            if (model.U_StockTVOA != null) udoChild.U_StockTVOA = model.U_StockTVOA;
            if (model.U_QueueTVA != null) udoChild.U_QueueTVA = model.U_QueueTVA;
            if (model.U_QueueTFOVA != null) udoChild.U_QueueTFOVA = model.U_QueueTFOVA;
            if (model.U_QueueTVOVA != null) udoChild.U_QueueTVOVA = model.U_QueueTVOVA;
            if (model.U_SetupTVA != null) udoChild.U_SetupTVA = model.U_SetupTVA;
            if (model.U_SetupTFOVA != null) udoChild.U_SetupTFOVA = model.U_SetupTFOVA;
            if (model.U_SetupTVOVA != null) udoChild.U_SetupTVOVA = model.U_SetupTVOVA;
            if (model.U_RunTVA != null) udoChild.U_RunTVA = model.U_RunTVA;
            if (model.U_RunTFOVA != null) udoChild.U_RunTFOVA = model.U_RunTFOVA;
            if (model.U_RunTVOVA != null) udoChild.U_RunTVOVA = model.U_RunTVOVA;
            if (model.U_StockTVA != null) udoChild.U_StockTVA = model.U_StockTVA;
            if (model.U_StockTFOVA != null) udoChild.U_StockTFOVA = model.U_StockTFOVA;
            if (model.U_StockTVOVA != null) udoChild.U_StockTVOVA = model.U_StockTVOVA;
            if (model.U_WIP != null) udoChild.U_WIP = model.U_WIP;
            if (model.U_WipOffPlAc != null) udoChild.U_WipOffPlAc = model.U_WipOffPlAc;
            if (model.U_ResOffPlAc != null) udoChild.U_ResOffPlAc = model.U_ResOffPlAc;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Protected variant of FillNew that also sets the line number. It writes U_LineNum first,
        /// then repeats FillNew's null-guarded copies and UDFsToUdo call unchanged, so apart from
        /// the line number the two leave the bean in the same state.
        /// </summary>
        protected override IResourcesAccountingAccounts FillNewExtended(IResourcesAccountingAccounts udoChild, ResourcesAccountingAccounts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IResourcesAccountingAccounts;
            // U_LineNum is the only field assigned without a null check, and it goes through the
            // string indexer instead of a typed property. Whatever the model holds, null included,
            // is passed to the bean as it is.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Title != null) udoChild.U_Title = model.U_Title;
            if (model.U_QueueTA != null) udoChild.U_QueueTA = model.U_QueueTA;
            if (model.U_QueueTFOA != null) udoChild.U_QueueTFOA = model.U_QueueTFOA;
            if (model.U_QueueTVOA != null) udoChild.U_QueueTVOA = model.U_QueueTVOA;
            if (model.U_SetupTA != null) udoChild.U_SetupTA = model.U_SetupTA;
            if (model.U_SetupTFOA != null) udoChild.U_SetupTFOA = model.U_SetupTFOA;
            if (model.U_SetupTVOA != null) udoChild.U_SetupTVOA = model.U_SetupTVOA;
            if (model.U_RunTA != null) udoChild.U_RunTA = model.U_RunTA;
            if (model.U_RunTFOA != null) udoChild.U_RunTFOA = model.U_RunTFOA;
            if (model.U_RunTVOA != null) udoChild.U_RunTVOA = model.U_RunTVOA;
            if (model.U_StockTA != null) udoChild.U_StockTA = model.U_StockTA;
            if (model.U_StockTFOA != null) udoChild.U_StockTFOA = model.U_StockTFOA;
            if (model.U_StockTVOA != null) udoChild.U_StockTVOA = model.U_StockTVOA;
            if (model.U_QueueTVA != null) udoChild.U_QueueTVA = model.U_QueueTVA;
            if (model.U_QueueTFOVA != null) udoChild.U_QueueTFOVA = model.U_QueueTFOVA;
            if (model.U_QueueTVOVA != null) udoChild.U_QueueTVOVA = model.U_QueueTVOVA;
            if (model.U_SetupTVA != null) udoChild.U_SetupTVA = model.U_SetupTVA;
            if (model.U_SetupTFOVA != null) udoChild.U_SetupTFOVA = model.U_SetupTFOVA;
            if (model.U_SetupTVOVA != null) udoChild.U_SetupTVOVA = model.U_SetupTVOVA;
            if (model.U_RunTVA != null) udoChild.U_RunTVA = model.U_RunTVA;
            if (model.U_RunTFOVA != null) udoChild.U_RunTFOVA = model.U_RunTFOVA;
            if (model.U_RunTVOVA != null) udoChild.U_RunTVOVA = model.U_RunTVOVA;
            if (model.U_StockTVA != null) udoChild.U_StockTVA = model.U_StockTVA;
            if (model.U_StockTFOVA != null) udoChild.U_StockTFOVA = model.U_StockTFOVA;
            if (model.U_StockTVOVA != null) udoChild.U_StockTVOVA = model.U_StockTVOVA;
            if (model.U_WIP != null) udoChild.U_WIP = model.U_WIP;
            if (model.U_WipOffPlAc != null) udoChild.U_WipOffPlAc = model.U_WipOffPlAc;
            if (model.U_ResOffPlAc != null) udoChild.U_ResOffPlAc = model.U_ResOffPlAc;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
