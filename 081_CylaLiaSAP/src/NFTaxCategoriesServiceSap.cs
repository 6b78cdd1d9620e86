/*
 * Exposes an SAP Business One NF tax category COM service through the layer's own
 * NFTaxCategoriesService interface. Each operation unwraps the layer's argument to its COM object,
 * calls the wrapped service and wraps any COM result via Wrapper.GetWrapper, passing this instance
 * as the parent. Add, Get and GetList also record each result in disposables before calling
 * Execute with the operation name. DisposeImp releases the COM service, and SetOriginalSapObject
 * can replace it.
 */
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP {
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.NFTaxCategoriesService))]
    internal class NFTaxCategoriesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.NFTaxCategoriesService, System.IDisposable, CylaLia.BaseLayer.IBaseSap {
        /// <summary>
        /// Wrapped COM service that every operation delegates to; DisposeImp releases and clears
        /// it.
        /// </summary>
        SAPbobsCOM.NFTaxCategoriesService nftaxcategoriesservice;
        public SAPbobsCOM.NFTaxCategoriesService OriginalSapObject { get { return nftaxcategoriesservice; } private set { nftaxcategoriesservice = value; } }
        public NFTaxCategoriesServiceSap(SAPbobsCOM.NFTaxCategoriesService __nftaxcategoriesservice)
        {
            nftaxcategoriesservice = __nftaxcategoriesservice;
        }
        string token; public string Token { get { return token; } set { token = value; } }
        public object GetDataInterface(CylaLia.BaseLayer.DI.NFTaxCategoriesServiceDataInterfaces enumMSDI)
        {
            // The layer's enum is mapped onto the SAP enum first; the dynamic cast makes
            // GetWrapper's overload be chosen at runtime from the returned object's actual type.
            SAPbobsCOM.NFTaxCategoriesServiceDataInterfaces dataInterface = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.NFTaxCategoriesServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper((dynamic)nftaxcategoriesservice.GetDataInterface(dataInterface), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper((dynamic)nftaxcategoriesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper((dynamic)nftaxcategoriesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.NFTaxCategoryParams Add(CylaLia.BaseLayer.DI.NFTaxCategory pINFTaxCategory)
        {
            // The argument must be an NFTaxCategorySap: any other implementation makes the as-cast
            // yield null, and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.NFTaxCategory @_pinftaxcategory = ((pINFTaxCategory as NFTaxCategorySap))
                .OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFTaxCategoryParams>(nftaxcategoriesservice.Add(@_pinftaxcategory), this);
            // The record pairs the wrapper with the method name and a lambda that makes the same
            // service call again with the same unwrapped argument.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => nftaxcategoriesservice.Add(@_pinftaxcategory), NameMethod = "Add" });
            // Execute runs only after the service call has returned and its result has been
            // recorded.
            Execute(OriginalSapObject, "Add");
            return result;
        }
        public void Update(CylaLia.BaseLayer.DI.NFTaxCategory pINFTaxCategory)
        {
            // The same NFTaxCategorySap precondition as Add applies here.
            nftaxcategoriesservice.Update((((pINFTaxCategory as NFTaxCategorySap))
            .OriginalSapObject));
            Execute(OriginalSapObject, "Update");
        }
        public void Delete(CylaLia.BaseLayer.DI.NFTaxCategoryParams pINFTaxCategoryParams)
        {
            // Only NFTaxCategoryParamsSap arguments unwrap; any other type fails with
            // NullReferenceException.
            nftaxcategoriesservice.Delete((((pINFTaxCategoryParams as NFTaxCategoryParamsSap))
            .OriginalSapObject));
            Execute(OriginalSapObject, "Delete");
        }
        public CylaLia.BaseLayer.DI.NFTaxCategory Get(CylaLia.BaseLayer.DI.NFTaxCategoryParams pINFTaxCategoryParams)
        {
            SAPbobsCOM.NFTaxCategoryParams @_pinftaxcategoryparams = ((pINFTaxCategoryParams as NFTaxCategoryParamsSap))
                .OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFTaxCategory>(nftaxcategoriesservice.Get(@_pinftaxcategoryparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => nftaxcategoriesservice.Get(@_pinftaxcategoryparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return result;
        }
        public CylaLia.BaseLayer.DI.NFTaxCategoryParamsCollection GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFTaxCategoryParamsCollection>(nftaxcategoriesservice.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => nftaxcategoriesservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return result;
        }
        public override void DisposeImp()
        {
            // Afterwards OriginalSapObject is null, so any later operation on this instance
            // dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return nftaxcategoriesservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Replaces the wrapped service, so later operations and DisposeImp act on the new
            // object.
            nftaxcategoriesservice = (SAPbobsCOM.NFTaxCategoriesService)(dynamic)newObject;
        }
    }
}
