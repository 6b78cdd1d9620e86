/*
 * Adapts a SAP Business One DI API COM service for electronic file formats to the library's
 * ElectronicFileFormatsService interface. Each call unwraps wrapper arguments to their COM objects
 * through OriginalSapObject, calls the COM method and wraps any result with this instance as
 * owner. Object-returning calls then add a descriptor to disposables, and every call ends with
 * Execute. One field holds the COM reference; it is exposed through OriginalSapObject,
 * GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicFileFormatsService))]
    [Log("detailed")]
    internal class ElectronicFileFormatsServiceSap : BaseCOMBridge, ElectronicFileFormatsService
    {
        SAPbobsCOM.ElectronicFileFormatsService electronicfileformatsservice;
        /// <summary>
        /// The private setter is used only by DisposeImp, which sets the reference to null.
        /// </summary>
        public SAPbobsCOM.ElectronicFileFormatsService OriginalSapObject
        {
            get { return electronicfileformatsservice; }
            private set { electronicfileformatsservice = value; }
        }
        /// <summary>
        /// Stores the given COM reference as it is, with no null check.
        /// </summary>
        public ElectronicFileFormatsServiceSap(SAPbobsCOM.ElectronicFileFormatsService __electronicfileformatsservice)
        {
            electronicfileformatsservice = __electronicfileformatsservice;
        }
        private String token;
        public String Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// The wrapper enum is converted to the SAP enum before the call. Unlike the typed getters
        /// below, these three data-interface methods add nothing to disposables.
        /// </summary>
        public object GetDataInterface(ElectronicFileFormatsServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(electronicfileformatsservice.GetDataInterface(enumMSDI.ConvertEnum<SAPbobsCOM.ElectronicFileFormatsServiceDataInterfaces>()), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(electronicfileformatsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(electronicfileformatsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public ElectronicFileFormat GetElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams)
        {
            // The argument must be an ElectronicFileFormatParamsSap. For any other implementation,
            // including null, the as-cast yields null and reading OriginalSapObject throws
            // NullReferenceException.
            var _pielectronicfileformatparams = ((pIElectronicFileFormatParams as ElectronicFileFormatParamsSap).OriginalSapObject);
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicFileFormat>(electronicfileformatsservice.GetElectronicFileFormat(_pielectronicfileformatparams), this);
            // The descriptor pairs the returned wrapper with a delegate that repeats the same COM
            // call on the same unwrapped argument, and it is tagged with the method name.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () =>
                {
                    return electronicfileformatsservice.GetElectronicFileFormat(_pielectronicfileformatparams);
                },
                NameMethod = "GetElectronicFileFormat"
            });
            Execute(OriginalSapObject, "GetElectronicFileFormat");
            return result;
        }
        public ElectronicFileFormatParams AddElectronicFileFormat(ImportFileParam pIImportFileParam)
        {
            // The argument must be an ImportFileParamSap, or this line throws
            // NullReferenceException.
            var _piimportfileparam = ((pIImportFileParam as ImportFileParamSap).OriginalSapObject);
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicFileFormatParams>(electronicfileformatsservice.AddElectronicFileFormat(_piimportfileparam), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () =>
                {
                    // Calling this delegate would call AddElectronicFileFormat again with the same
                    // import parameters.
                    return electronicfileformatsservice.AddElectronicFileFormat(_piimportfileparam);
                },
                NameMethod = "AddElectronicFileFormat"
            });
            Execute(OriginalSapObject, "AddElectronicFileFormat");
            return result;
        }
        public void DeleteElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams)
        {
            var _pielectronicfileformatparams = ((pIElectronicFileFormatParams as ElectronicFileFormatParamsSap).OriginalSapObject);
            // Delete returns nothing, so there is no wrapper to build and no descriptor to
            // register; only Execute follows.
            electronicfileformatsservice.DeleteElectronicFileFormat(_pielectronicfileformatparams);
            Execute(OriginalSapObject, "DeleteElectronicFileFormat");
        }
        public ElectronicFileFormatsParams GetElectronicFileFormatList()
        {
            // Takes no arguments, so the delegate below repeats the list call exactly.
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicFileFormatsParams>(electronicfileformatsservice.GetElectronicFileFormatList(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () =>
                {
                    return electronicfileformatsservice.GetElectronicFileFormatList();
                },
                NameMethod = "GetElectronicFileFormatList"
            });
            Execute(OriginalSapObject, "GetElectronicFileFormatList");
            return result;
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so afterwards
            // OriginalSapObject and GetOriginalSapObject return null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return electronicfileformatsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so an object of any other type throws InvalidCastException and leaves
            // the current reference unchanged.
            this.electronicfileformatsservice = (SAPbobsCOM.ElectronicFileFormatsService)newObject;
        }
    }
}
