/*
 * Exposes a SAPbobsCOM ItemIntrastatExtension COM object through the
 * DIBindings.ItemIntrastatExtension interface by forwarding each property read and write straight
 * to the wrapped object. Enum-typed properties are translated in both directions with
 * Wrapper.ConvertEnum, so callers work only with DIBindings enums. The wrapped object comes from
 * the constructor or from SetOriginalSapObject, and DisposeImp releases it and clears the
 * reference, so properties must not be used after disposal. Token is held locally and never passed
 * to the COM object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using DIBindings = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemIntrastatExtension))]
    internal class ItemIntrastatExtensionSap : BaseCOMBridge, DIBindings.ItemIntrastatExtension
    {
        #region private properties
        /// <summary>
        /// Every property goes through this field, so it must hold a live COM object before any
        /// property is read or written.
        /// </summary>
        SAPbobsCOM.ItemIntrastatExtension itemintrastatextension;
        /// <summary>
        /// Kept only in this wrapper; no other member of this class reads or writes it.
        /// </summary>
        string token;
        #endregion
        #region public properties
        /// <summary>
        /// The same field that GetOriginalSapObject returns, but typed; the private setter lets
        /// DisposeImp clear it while outside code can only read it.
        /// </summary>
        public SAPbobsCOM.ItemIntrastatExtension OriginalSapObject
        {
            get { return this.itemintrastatextension; }
            private set { this.itemintrastatextension = value; }
        }
        #endregion

        /// <summary>
        /// The argument is stored without a null check, so a null object only shows up on the first
        /// property access.
        /// </summary>
        public ItemIntrastatExtensionSap(SAPbobsCOM.ItemIntrastatExtension __itemintrastatextension)
        {
            this.itemintrastatextension = __itemintrastatextension;
        }

        #region Public Properties



        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Getter only, so the item key cannot be changed through this wrapper.
        /// </summary>
        public string ItemCode
        {
            get { return itemintrastatextension.ItemCode; }
        }

        public int CommodityCode
        {
            get { return itemintrastatextension.CommodityCode; }
            set { itemintrastatextension.CommodityCode = value; }
        }

        public int SupplementaryUnit
        {
            get { return itemintrastatextension.SupplementaryUnit; }
            set { itemintrastatextension.SupplementaryUnit = value; }
        }

        public double FactorOfSupplementaryUnit
        {
            get { return itemintrastatextension.FactorOfSupplementaryUnit; }
            set { itemintrastatextension.FactorOfSupplementaryUnit = value; }
        }

        public int ImportRegionState
        {
            get { return itemintrastatextension.ImportRegionState; }
            set { itemintrastatextension.ImportRegionState = value; }
        }

        public int ExportRegionState
        {
            get { return itemintrastatextension.ExportRegionState; }
            set { itemintrastatextension.ExportRegionState = value; }
        }

        public int ImportNatureOfTransaction
        {
            get { return itemintrastatextension.ImportNatureOfTransaction; }
            set { itemintrastatextension.ImportNatureOfTransaction = value; }
        }

        public int ExportNatureOfTransaction
        {
            get { return itemintrastatextension.ExportNatureOfTransaction; }
            set { itemintrastatextension.ExportNatureOfTransaction = value; }
        }

        public int ImportStatisticalProcedure
        {
            get { return itemintrastatextension.ImportStatisticalProcedure; }
            set { itemintrastatextension.ImportStatisticalProcedure = value; }
        }

        public int ExportStatisticalProcedure
        {
            get { return itemintrastatextension.ExportStatisticalProcedure; }
            set { itemintrastatextension.ExportStatisticalProcedure = value; }
        }

        public string CountryOfOrigin
        {
            get { return itemintrastatextension.CountryOfOrigin; }
            set { itemintrastatextension.CountryOfOrigin = value; }
        }

        public int ServiceCode
        {
            get { return itemintrastatextension.ServiceCode; }
            set { itemintrastatextension.ServiceCode = value; }
        }

        /// <summary>
        /// The getter converts the SAPbobsCOM value to the DIBindings enum and the setter converts
        /// back; a round trip only works for values that ConvertEnum can map in both directions.
        /// </summary>
        public DIBindings.BoDocumentTypes Type
        {
            get { return Wrapper.Wrapper.ConvertEnum<DIBindings.BoDocumentTypes>(itemintrastatextension.Type); }
            set { itemintrastatextension.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocumentTypes>(value); }
        }

        public DIBindings.BoServiceSupplyMethods ServiceSupplyMethod
        {
            get { return Wrapper.Wrapper.ConvertEnum<DIBindings.BoServiceSupplyMethods>(itemintrastatextension.ServiceSupplyMethod); }
            set { itemintrastatextension.ServiceSupplyMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoServiceSupplyMethods>(value); }
        }

        public DIBindings.BoServicePaymentMethods ServicePaymentMethod
        {
            get { return Wrapper.Wrapper.ConvertEnum<DIBindings.BoServicePaymentMethods>(itemintrastatextension.ServicePaymentMethod); }
            set { itemintrastatextension.ServicePaymentMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoServicePaymentMethods>(value); }
        }

        public string ImportRegionCountry
        {
            get { return itemintrastatextension.ImportRegionCountry; }
            set { itemintrastatextension.ImportRegionCountry = value; }
        }

        public string ExportRegionCountry
        {
            get { return itemintrastatextension.ExportRegionCountry; }
            set { itemintrastatextension.ExportRegionCountry = value; }
        }

        /// <summary>
        /// Yes/no flags use the same two-way ConvertEnum pattern as Type, mapping between the two
        /// BoYesNoEnum types.
        /// </summary>
        public DIBindings.BoYesNoEnum UseWeightInCalculation
        {
            get { return Wrapper.Wrapper.ConvertEnum<DIBindings.BoYesNoEnum>(itemintrastatextension.UseWeightInCalculation); }
            set { itemintrastatextension.UseWeightInCalculation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public DIBindings.BoYesNoEnum IntrastatRelevant
        {
            get { return Wrapper.Wrapper.ConvertEnum<DIBindings.BoYesNoEnum>(itemintrastatextension.IntrastatRelevant); }
            set { itemintrastatextension.IntrastatRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// Like ItemCode, exposed read-only; it can be read but not assigned here.
        /// </summary>
        public string StatisticalCode
        {
            get { return itemintrastatextension.StatisticalCode; }
        }

        #endregion
        #region Protected Methods
        /// <summary>
        /// The COM object is released first, while the reference is still set, and only then
        /// cleared; clearing first would hand null to ReleaseCOMObject and leave the COM object
        /// unreleased.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion
        #region IBaseSap methods

        /// <summary>
        /// Returns the wrapped object untyped for code that only knows the base class; after
        /// DisposeImp this is null.
        /// </summary>
        public override object GetOriginalSapObject()
        { return this.itemintrastatextension; }

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so passing an object that is not an
        /// ItemIntrastatExtension throws here rather than failing to compile.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        { this.itemintrastatextension = (dynamic)newObject; }

        #endregion

    }
}
