/*
 * Wraps a SAPbobsCOM BPFiscalRegistryID COM object behind the library's own BPFiscalRegistryID
 * interface. Scalar properties read and write straight through to the wrapped object. Browser and
 * UserFields are wrapped once, on first access, and recorded in disposables. GetByKey, Add, Update
 * and Remove each make the SAP call and then report it through Execute, with the same routing by
 * Token through TransactionManager. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System.Linq.Expressions;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPFiscalRegistryID))]
    class BPFiscalRegistryIDSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPFiscalRegistryID
    {
        #region private members
        
        /// <summary>
        /// Every property and method goes through this field, and it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.BPFiscalRegistryID bpfiscalregistryid;
        private string token;
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        
        #endregion
        #region properties
        public SAPbobsCOM.BPFiscalRegistryID OriginalSapObject
        {
			get{ return bpfiscalregistryid;}
            private set{ bpfiscalregistryid = value;} 
        }
        #endregion
        #region constructors
		public BPFiscalRegistryIDSap(SAPbobsCOM.BPFiscalRegistryID __bpfiscalregistryid)
		{
			bpfiscalregistryid = __bpfiscalregistryid;
		}
        /// <summary>
        /// GetByKey, Add, Update and Remove pass this value to TransactionManager, so set it before
        /// calling them.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        
        #endregion
         #region COM fields
        /*properties*/
		
		public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // Created once and then reused; the disposables entry holds a lambda that reads
                // the field at call time, so it sees any object later set through
                // SetOriginalSapObject.
                if(browser == null)
                {
                    browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(bpfiscalregistryid.Browser, this);
					disposables.Add(new DisposeDecriptor{BaseObject = browser, GetOriginSAPValueMethod = ()=>bpfiscalregistryid.Browser, NameProperty="Browser"});
                }
                return browser;
            }
        }
		
		
		public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Same lazy wrap-and-register pattern as Browser, applied to the SAP UserFields
                // collection.
                if(userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(bpfiscalregistryid.UserFields, this);
					disposables.Add(new DisposeDecriptor{BaseObject = userfields, GetOriginSAPValueMethod = ()=>bpfiscalregistryid.UserFields, NameProperty="UserFields"});
                }
                return userfields;
            }
        }
		
		
		
		/// <summary>
		/// Exposed read-only here: the wrapper offers no setter.
		/// </summary>
		public int Numerator
		{
			get{return bpfiscalregistryid.Numerator;}
		}
		public string CNAECode
		{
			get{return bpfiscalregistryid.CNAECode;}
			set{bpfiscalregistryid.CNAECode = value;}
		}
		public string Description
		{
			get{return bpfiscalregistryid.Description;}
			set{bpfiscalregistryid.Description = value;}
		}
		
         /*methods*/
		
		public void SaveToFile(string bstrFileName)
		{
			bpfiscalregistryid.SaveToFile(bstrFileName);
			// Execute runs only after the SAP call returns, receiving the wrapped object and the
			// wrapper method's name.
			Execute(OriginalSapObject, nameof(SaveToFile));
		}
		public void SaveXML(ref string pbstrFileName)
		{
			bpfiscalregistryid.SaveXML(ref pbstrFileName);
			Execute(OriginalSapObject, nameof(SaveXML));
		}
		public string GetAsXML()
		{
			return bpfiscalregistryid.GetAsXML();
		}
		public bool GetByKey(int lGroupCode)
		{
			// When Token is already in a transaction, the call runs directly; otherwise it runs as
			// a single execution without a transaction for that Token. Either way the SAP result
			// is returned.
			return TransactionManager.InTransaction(Token) 
			? 
			_GetByKey( lGroupCode)
			: TransactionManager.SingleExecutionWithoutTransaction(() => _GetByKey(lGroupCode), Token);
		}
		private bool _GetByKey(int lGroupCode)
		{
			// The SAP result is captured before Execute runs and then returned unchanged.
			var returnValue = bpfiscalregistryid.GetByKey( lGroupCode);
			Execute(OriginalSapObject, nameof(GetByKey));
			return returnValue;
		}
		public int Add()
		{
			return TransactionManager.InTransaction(Token) 
			? 
			_Add()
			: TransactionManager.SingleExecutionWithoutTransaction(() => _Add(), Token);
		}
		private int _Add()
		{
			var returnValue = bpfiscalregistryid.Add();
			Execute(OriginalSapObject, nameof(Add));
			return returnValue;
		}
		public int Update()
		{
			return TransactionManager.InTransaction(Token) 
			? 
			_Update()
			: TransactionManager.SingleExecutionWithoutTransaction(() => _Update(), Token);
		}
		private int _Update()
		{
			var returnValue = bpfiscalregistryid.Update();
			Execute(OriginalSapObject, nameof(Update));
			return returnValue;
		}
		public int Remove()
		{
			return TransactionManager.InTransaction(Token) 
			? 
			_Remove()
			: TransactionManager.SingleExecutionWithoutTransaction(() => _Remove(), Token);
		}
		private int _Remove()
		{
			var returnValue = bpfiscalregistryid.Remove();
			Execute(OriginalSapObject, nameof(Remove));
			return returnValue;
		}
		
         #endregion
		 
		
        #region interface
        
        public override void DisposeImp() 
        {
			// The release happens first, then the reference is nulled, so members that use the
			// object afterwards have nothing to call.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override Object GetOriginalSapObject() { return bpfiscalregistryid; }
        /// <summary>
        /// The cast throws if newObject is not a BPFiscalRegistryID. The Browser and UserFields
        /// wrappers already cached are kept as they are.
        /// </summary>
        public override void SetOriginalSapObject(Object newObject) { this.bpfiscalregistryid = (SAPbobsCOM.BPFiscalRegistryID)newObject; }
        #endregion

    }
}
