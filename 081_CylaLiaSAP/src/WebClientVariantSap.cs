/*
 * Adapts a SAPbobsCOM WebClientVariant COM object to the BaseLayer.DI.WebClientVariant interface.
 * Every scalar property except Token reads and writes straight through to the held COM object.
 * Yes/no flags pass through Wrapper.ConvertEnum in each direction. The five child collections are
 * wrapped lazily on first access and registered in the inherited disposables list, each with a
 * delegate that refetches the COM value. The XML file and string loaders and the file writer call
 * the COM object first, then the inherited Execute with the operation name. DisposeImp releases
 * the COM object and nulls the field, so pass-through members used afterwards throw
 * NullReferenceException.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this bridge to the SAPbobsCOM.WebClientVariant COM type.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariant))]
    internal class WebClientVariantSap : BaseCOMBridge, BaseLayer.DI.WebClientVariant
    {
        /// <summary>
        /// Single backing field shared by OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject; every pass-through member reads it at call time, so replacing it
        /// redirects them all.
        /// </summary>
        private SAPbobsCOM.WebClientVariant webclientvariant;
        public SAPbobsCOM.WebClientVariant OriginalSapObject { get => webclientvariant; private set => webclientvariant = value; }
        /// <summary>
        /// The argument is stored without a null check, so a null object only fails when a
        /// pass-through member is first used.
        /// </summary>
        public WebClientVariantSap(SAPbobsCOM.WebClientVariant __webclientvariant)
        {
            OriginalSapObject = __webclientvariant;
        }
        /// <summary>
        /// Token is kept only in this wrapper: it is never written to the COM object, so it is
        /// absent from XML output and is kept when SetOriginalSapObject swaps the object.
        /// </summary>
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        public string Guid { get => webclientvariant.Guid; set => webclientvariant.Guid = value; }
        public int Order { get => webclientvariant.Order; set => webclientvariant.Order = value; }
        public int UserID { get => webclientvariant.UserID; set => webclientvariant.UserID = value; }
        public string ViewType { get => webclientvariant.ViewType; set => webclientvariant.ViewType = value; }
        public string SubViewType { get => webclientvariant.SubViewType; set => webclientvariant.SubViewType = value; }
        public string ViewId { get => webclientvariant.ViewId; set => webclientvariant.ViewId = value; }
        public string ObjectName { get => webclientvariant.ObjectName; set => webclientvariant.ObjectName = value; }
        public string FilterBarLayout { get => webclientvariant.FilterBarLayout; set => webclientvariant.FilterBarLayout=value; }
        public string SystemFilter { get => webclientvariant.SystemFilter; set => webclientvariant.SystemFilter = value; }
        public string UserFilter { get => webclientvariant.UserFilter; set => webclientvariant.UserFilter = value; }
        public string ConditionFilter { get => webclientvariant.ConditionFilter; set => webclientvariant.ConditionFilter = value; }
        /// <summary>
        /// Each direction converts to the other layer's yes/no enum, so callers never handle the
        /// SAP enum type.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum IsPublic { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(webclientvariant.IsPublic); set => webclientvariant.IsPublic = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Read-only here: only a getter is exposed.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum IsSystem => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(webclientvariant.IsSystem);
        public string Name { get => webclientvariant.Name; set => webclientvariant.Name = value; }
        public int Version { get => webclientvariant.Version; set => webclientvariant.Version= value; }
        private BaseLayer.DI.WebClientVariantSelectedColumnCollection webclientvariantselectedcolumncollection;
        public BaseLayer.DI.WebClientVariantSelectedColumnCollection WebClientVariantSelectedColumnCollection
        {
            get
            {
                // Caching makes repeated reads return one wrapper instance and add just one
                // disposables entry; without the check every read would wrap the collection again
                // and register another descriptor.
                if (webclientvariantselectedcolumncollection == null)
                {
                    webclientvariantselectedcolumncollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSelectedColumnCollection>(webclientvariant.WebClientVariantSelectedColumnCollection, this);
                    // The lambda reads the webclientvariant field when invoked rather than
                    // capturing the current collection, so after SetOriginalSapObject it yields
                    // the new object's collection; NameProperty records which property the entry
                    // belongs to.
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantselectedcolumncollection, GetOriginSAPValueMethod = () => { return webclientvariant.WebClientVariantSelectedColumnCollection; }, NameProperty = "WebClientVariantSelectedColumnCollection" });
                }
                return webclientvariantselectedcolumncollection;
            }
        }
        private BaseLayer.DI.WebClientVariantGroupByCollection webclientvariantgroupbycollection;
        public BaseLayer.DI.WebClientVariantGroupByCollection WebClientVariantGroupByCollection
        {
            get
            {
                if (webclientvariantgroupbycollection == null)
                {
                    // Same lazy wrap-and-register pattern as the selected-column collection, with
                    // its own cache field and descriptor name.
                    webclientvariantgroupbycollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupByCollection>(webclientvariant.WebClientVariantGroupByCollection, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantgroupbycollection, GetOriginSAPValueMethod = () => { return webclientvariant.WebClientVariantGroupByCollection; }, NameProperty = "WebClientVariantGroupByCollection" });
                }
                return webclientvariantgroupbycollection;
            }
        }
        private BaseLayer.DI.WebClientVariantSortByCollection webclientvariantsortbycollection;
        public BaseLayer.DI.WebClientVariantSortByCollection WebClientVariantSortByCollection
        {
            get
            {
                if (webclientvariantsortbycollection == null)
                {
                    // Same lazy pattern; the descriptor's lambda again reads the field at call
                    // time.
                    webclientvariantsortbycollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSortByCollection>(webclientvariant.WebClientVariantSortByCollection, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantsortbycollection, GetOriginSAPValueMethod = () => { return webclientvariant.WebClientVariantSortByCollection; }, NameProperty = "WebClientVariantSortByCollection" });
                }
                return webclientvariantsortbycollection;
            }
        }
        private BaseLayer.DI.WebClientVariantEmbeddedChartCollection webclientvariantembeddedchartcollection;
        public BaseLayer.DI.WebClientVariantEmbeddedChartCollection WebClientVariantEmbeddedChartCollection
        {
            get
            {
                if (webclientvariantembeddedchartcollection == null)
                {
                    // Same lazy pattern for the embedded chart collection.
                    webclientvariantembeddedchartcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartCollection>(webclientvariant.WebClientVariantEmbeddedChartCollection, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantembeddedchartcollection, GetOriginSAPValueMethod = () => { return webclientvariant.WebClientVariantEmbeddedChartCollection; }, NameProperty = "WebClientVariantEmbeddedChartCollection" });
                }
                return webclientvariantembeddedchartcollection;
            }
        }
        private BaseLayer.DI.WebClientVariantMChartCollection webclientvariantmchartcollection;
        public BaseLayer.DI.WebClientVariantMChartCollection WebClientVariantMChartCollection
        {
            get
            {
                if (webclientvariantmchartcollection == null)
                {
                    // Same lazy pattern for the MChart collection.
                    webclientvariantmchartcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantMChartCollection>(webclientvariant.WebClientVariantMChartCollection, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantmchartcollection, GetOriginSAPValueMethod = () => { return webclientvariant.WebClientVariantMChartCollection; }, NameProperty = "WebClientVariantMChartCollection" });
                }
                return webclientvariantmchartcollection;
            }
        }
        public string OverviewCustomization { get => webclientvariant.OverviewCustomization; set=> webclientvariant.OverviewCustomization=value; }
        public string ChartCustomization { get => webclientvariant.ChartCustomization; set => webclientvariant.ChartCustomization = value; }
        public void ToXMLFile(string bstrFileName)
        {
            webclientvariant.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Returned directly from the COM object; unlike the file and load methods, no Execute
            // call follows.
            return webclientvariant.ToXMLString();
        }
        public string GetXMLSchema()
        {
            // Also a direct pass-through with no Execute call.
            return webclientvariant.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            webclientvariant.FromXMLFile(bstrFileName);
            // Loading replaces the COM object's state but leaves any cached collection wrappers in
            // place; Execute follows only if loading succeeds.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            webclientvariant.FromXMLString(bstrXML);
            // Same order as FromXMLFile: load first, then Execute with the operation name.
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Only this object is released here; cached collection wrappers are not touched by
            // this method.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientvariant;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at runtime, so an object of the wrong type fails only
            // when this runs; the cached collection wrappers are kept, and their descriptors'
            // lambdas will then read from the new object.
            webclientvariant = (dynamic)newObject;
        }
    }
}
