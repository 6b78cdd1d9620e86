/*
 * Adapts the SAP Business One BOEPortfoliosService COM object to the
 * CylaLia.BaseLayer.DI.BOEPortfoliosService interface. Each method unwraps any wrapper argument to
 * its SAP object and forwards the call to the held service. It wraps any SAP result with
 * Wrapper.GetWrapper, passing this as the second argument, and then calls the inherited Execute
 * with the service and the method name. Methods that return an object also add a descriptor to the
 * inherited disposables list. DisposeImp releases the COM object, and the Get/SetOriginalSapObject
 * overrides let the base class read or replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <inheritdoc cref="CylaLia.BaseLayer.DI.BOEPortfoliosService" />
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BOEPortfoliosService))]
    class BOEPortfoliosServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BOEPortfoliosService
    {
        /// <summary>
        /// Set by the constructor or by SetOriginalSapObject, and set to null by DisposeImp. After
        /// that, every forwarding method throws NullReferenceException when it calls this field.
        /// </summary>
        SAPbobsCOM.BOEPortfoliosService boeportfoliosservice;
        public SAPbobsCOM.BOEPortfoliosService OriginalSapObject
        {
            get { return boeportfoliosservice; }
            private set
            {
                boeportfoliosservice = value;
            }
        }
        public BOEPortfoliosServiceSap(SAPbobsCOM.BOEPortfoliosService __boeportfoliosservice)
        {
            boeportfoliosservice = __boeportfoliosservice;
        }
        /// <summary>
        /// Token is only stored and returned here, and no method in this class reads it.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }
        public object GetDataInterface(BOEPortfoliosServiceDataInterfaces enumMSDI)
        {
            // Maps the CylaLia enum value to the SAP enum of the same name, because the COM method
            // accepts only the SAP type.
            SAPbobsCOM.BOEPortfoliosServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BOEPortfoliosServiceDataInterfaces>(enumMSDI);
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(boeportfoliosservice.GetDataInterface(_enummsdi), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(boeportfoliosservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(boeportfoliosservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.BOEPortfolioParams AddBOEPortfolio(CylaLia.BaseLayer.DI.BOEPortfolio pIBOEPortfolio)
        {
            // The as cast gives null for null or for any implementation other than
            // BOEPortfolioSap, and reading OriginalSapObject then throws NullReferenceException.
            // Callers must therefore pass portfolios that come from this wrapper layer.
            SAPbobsCOM.BOEPortfolio _piboeportfolio = (pIBOEPortfolio as BOEPortfolioSap).OriginalSapObject;
            var ret=  CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolioParams>(boeportfoliosservice.AddBOEPortfolio(_piboeportfolio), this);
            // The descriptor holds the returned wrapper, the method name and a lambda that runs
            // AddBOEPortfolio again on the same SAP portfolio.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => boeportfoliosservice.AddBOEPortfolio(_piboeportfolio), NameMethod = "AddBOEPortfolio" });
            // Execute runs only after the SAP call has returned and the wrapper exists, so an
            // exception from the COM call skips both registration and Execute.
            Execute(OriginalSapObject, "AddBOEPortfolio");
            return ret;
        }
        public void UpdateBOEPortfolio(CylaLia.BaseLayer.DI.BOEPortfolio pIBOEPortfolio)
        {
            SAPbobsCOM.BOEPortfolio _piboeportfolio = (pIBOEPortfolio as BOEPortfolioSap).OriginalSapObject;
            boeportfoliosservice.UpdateBOEPortfolio(_piboeportfolio);
            Execute(OriginalSapObject, "UpdateBOEPortfolio");
        }
        public void DeleteBOEPortfolio(CylaLia.BaseLayer.DI.BOEPortfolioParams pIBOEPortfolioParams)
        {
            // The argument must be a BOEPortfolioParamsSap; otherwise the as cast gives null and
            // this line throws NullReferenceException.
            SAPbobsCOM.BOEPortfolioParams _piboeportfolioparams = (pIBOEPortfolioParams as BOEPortfolioParamsSap).OriginalSapObject;
            boeportfoliosservice.DeleteBOEPortfolio(_piboeportfolioparams);
            Execute(OriginalSapObject, "DeleteBOEPortfolio");
        }
        public CylaLia.BaseLayer.DI.BOEPortfolio GetBOEPortfolio(CylaLia.BaseLayer.DI.BOEPortfolioParams pIBOEPortfolioParams)
        {
            // Carries the same BOEPortfolioParamsSap precondition as DeleteBOEPortfolio.
            SAPbobsCOM.BOEPortfolioParams _piboeportfolioparams = (pIBOEPortfolioParams as BOEPortfolioParamsSap).OriginalSapObject;
            var ret= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolio>(boeportfoliosservice.GetBOEPortfolio(_piboeportfolioparams), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => boeportfoliosservice.GetBOEPortfolio(_piboeportfolioparams), NameMethod = "GetBOEPortfolio" });
            Execute(OriginalSapObject, "GetBOEPortfolio");
            return ret;
        }
        public CylaLia.BaseLayer.DI.BOEPortfoliosParams GetBOEPortfolioList()
        {
            // Takes no input, and its result is wrapped and registered in the same way as the
            // single-portfolio results.
            var ret= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfoliosParams>(boeportfoliosservice.GetBOEPortfolioList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => boeportfoliosservice.GetBOEPortfolioList(), NameMethod = "GetBOEPortfolioList" });
            Execute(OriginalSapObject, "GetBOEPortfolioList");
            return ret;
        }

        public override void DisposeImp()
        {
            // Releases through the property and then clears it with the private setter, so a later
            // GetOriginalSapObject returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() { return boeportfoliosservice; }

        /// <summary>
        /// The direct cast throws InvalidCastException for any object that is not a
        /// BOEPortfoliosService, while null is stored as is.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { boeportfoliosservice = (SAPbobsCOM.BOEPortfoliosService)newObject; }
    }
}
