/*
 * Wraps a SAP Business One DI API DimensionsService COM object behind the
 * CylaLia.BaseLayer.DI.DimensionsService interface. Each call unwraps CylaLia arguments to their
 * SAP objects, calls the service, wraps any returned SAP object with this instance as parent, then
 * calls the inherited Execute with the method's name. The getters also register a DisposeDecriptor
 * pairing the result with a lambda that repeats the same SAP call. The underlying object can be
 * replaced through SetOriginalSapObject and is released in DisposeImp.
 */
#region UsingDirectives

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;


#endregion

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DimensionsService))]
    internal class DimensionsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DimensionsService
    {
        /// <summary>
        /// Backing field for OriginalSapObject and GetOriginalSapObject; null after DisposeImp, so
        /// later calls throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.DimensionsService dimensionsservice;

        private string token;

        public SAPbobsCOM.DimensionsService OriginalSapObject { get => dimensionsservice; private set => dimensionsservice = value; }

        public DimensionsServiceSap(SAPbobsCOM.DimensionsService __dimensionsservice)
        {
            dimensionsservice = __dimensionsservice;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.DimensionsServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum value is converted to the SAP enum before being passed on; the
            // result is returned untyped as object.
            SAPbobsCOM.DimensionsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DimensionsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(dimensionsservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(dimensionsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(dimensionsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public void UpdateDimension(CylaLia.BaseLayer.DI.Dimension pIDimension)
        {
            // The argument must be a DimensionSap; for null or any other implementation, the
            // as-cast gives null and reading OriginalSapObject throws.
            SAPbobsCOM.Dimension _pidimension = (pIDimension as DimensionSap).OriginalSapObject;
            dimensionsservice.UpdateDimension(_pidimension);
            Execute(OriginalSapObject, nameof(UpdateDimension));
        }

        public CylaLia.BaseLayer.DI.Dimension GetDimension(CylaLia.BaseLayer.DI.DimensionParams pIDimensionParams)
        {
            SAPbobsCOM.DimensionParams _pidimensionparams = (pIDimensionParams as DimensionParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Dimension>(dimensionsservice.GetDimension(_pidimensionparams), this);
            // The lambda captures the same params object, so calling it repeats this exact lookup
            // against whichever service object is current.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return dimensionsservice.GetDimension(_pidimensionparams); }, NameMethod = nameof(GetDimension) });
            Execute(OriginalSapObject, nameof(GetDimension));
            return result;
        }

        public CylaLia.BaseLayer.DI.DimensionsParams GetDimensionList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DimensionsParams>(dimensionsservice.GetDimensionList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return dimensionsservice.GetDimensionList(); }, NameMethod = nameof(GetDimensionList) });
            Execute(OriginalSapObject, nameof(GetDimensionList));
            return result;
        }

        public override void DisposeImp()
        {
            // The COM object is released first and the field then cleared.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dimensionsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException if newObject is not a DimensionsService.
            dimensionsservice = (SAPbobsCOM.DimensionsService)newObject;
        }
    }
}
