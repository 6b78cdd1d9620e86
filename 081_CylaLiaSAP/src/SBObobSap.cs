/*
 * Adapts an SAP SBObob COM object to the DI SBObob interface. Each query method passes its
 * arguments to the wrapped object and wraps the returned recordset with Wrapper.GetWrapper. It
 * then adds that wrapper to the inherited disposables list, with a lambda that repeats the same
 * SAP call. Finally it calls Execute with the method name and returns the wrapper.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SBObob))]
    partial class SBObobSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SBObob
    {
        /// <summary>
        /// Wrapped COM object, assigned by the constructor; every query goes through
        /// OriginalSapObject, which returns it.
        /// </summary>
        private SAPbobsCOM.SBObob sbobob;
        private string sessionToken;

        public SAPbobsCOM.SBObob OriginalSapObject
        {
            get { return sbobob; }
            private set { sbobob = value; }
        }

        public SBObobSap(SAPbobsCOM.SBObob __sbobob)
        {
            this.sbobob = __sbobob;
        }

        public string Token
        {
            get { return sessionToken; }
            set { sessionToken = value; }
        }

        public CylaLia.BaseLayer.DI.Recordset GetBPList(CylaLia.BaseLayer.DI.BoCardTypes CardType)
        {
            SAPbobsCOM.BoCardTypes _cardtype = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCardTypes>(CardType);
            dynamic result =
            Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetBPList(_cardtype), this);
            // The lambda captures _cardtype, so whatever invokes it repeats exactly this SAP
            // query.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return OriginalSapObject.GetBPList(_cardtype); }, NameMethod = "GetBPList" });
            Execute(OriginalSapObject, "GetBPList");
            return result;
        }

        public CylaLia.BaseLayer.DI.Recordset GetDueDate(string CardCode, System.DateTime refDate)
        {
            string _cardcode = CardCode;
            System.DateTime _refdate = refDate;
            dynamic result = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDueDate(_cardcode, _refdate), this);
            // Same pattern as GetBPList: the lambda reuses the captured card code and reference
            // date.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return OriginalSapObject.GetDueDate(_cardcode, _refdate); }, NameMethod = "GetDueDate" });
            Execute(OriginalSapObject, "GetDueDate");
            return result;
        }
    }
}
