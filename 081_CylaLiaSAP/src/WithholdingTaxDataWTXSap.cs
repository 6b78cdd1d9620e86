/*
 * Adapts a SAPbobsCOM.WithholdingTaxDataWTX COM object to the
 * CylaLia.BaseLayer.DI.WithholdingTaxDataWTX interface by forwarding property reads and writes to
 * the wrapped object. Most properties pass values through unchanged. Status is converted to the
 * base-layer enum, and UserFields is wrapped lazily and registered in the inherited disposables
 * list. SetCurrentLine and Add call the COM method first and then pass the object and the
 * operation name to the inherited Execute. The base class reaches the COM object through
 * GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;

using SAPbobsCOM;


using CylaLia.SAP.BaseCom;

using Wrapper = CylaLia.SAP.Wrapper.Wrapper;
using Common = CylaLia.SAP.Common;

using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxDataWTX))]
    class WithholdingTaxDataWTXSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxDataWTX
    {

        #region Fields
            /// <summary>
            /// This is the only COM reference the wrapper holds, and every forwarding property
            /// reads it directly. It must stay non-null from construction until DisposeImp runs.
            /// </summary>
            private  SAPbobsCOM.WithholdingTaxDataWTX withholdingtaxdatawtx ; 
            /// <summary>
            /// With AttributeExclude set to true, PostSharp's Log aspect leaves this accessor out
            /// of its logging.
            /// </summary>
            [Log(AttributeExclude=true)]
            public  SAPbobsCOM.WithholdingTaxDataWTX OriginalSapObject { get { return withholdingtaxdatawtx; }   private set { withholdingtaxdatawtx = value; } }
        #endregion Feilds

        /// <summary>
        /// The reference is stored without a null check. A null argument only shows up as a
        /// NullReferenceException on the first property access.
        /// </summary>
        public WithholdingTaxDataWTXSap (SAPbobsCOM.WithholdingTaxDataWTX __withholdingtaxdatawtx)   : base()
        {
            withholdingtaxdatawtx = __withholdingtaxdatawtx; 
        }
			
															
                        /// <summary>
                        /// Token lives only in this wrapper and is never written to the COM object.
                        /// </summary>
                        private  string token ; 
        public  string Token { get { return token; }  set { token  = value ;}} 
                /// <summary>
                /// Properties with only a getter, such as WTCode, can be read through this
                /// interface but not changed.
                /// </summary>
                public  string WTCode { get { return  withholdingtaxdatawtx.WTCode ; }  }
                        /// <summary>
                        /// Setters write straight to the COM object. No validation, rounding or
                        /// conversion happens in this class.
                        /// </summary>
                        public  double WTAmountSys { get { return  withholdingtaxdatawtx.WTAmountSys ; }  set { withholdingtaxdatawtx.WTAmountSys  = value ; } }
                        public  double WTAmountFC { get { return  withholdingtaxdatawtx.WTAmountFC ; }  set { withholdingtaxdatawtx.WTAmountFC  = value ; } }
                        public  double WTAmount { get { return  withholdingtaxdatawtx.WTAmount ; }  set { withholdingtaxdatawtx.WTAmount  = value ; } }
                public  string WithholdingType { get { return  withholdingtaxdatawtx.WithholdingType ; }  }
                        public  double TaxableAmountinSys { get { return  withholdingtaxdatawtx.TaxableAmountinSys ; }  set { withholdingtaxdatawtx.TaxableAmountinSys  = value ; } }
                        public  double TaxableAmountFC { get { return  withholdingtaxdatawtx.TaxableAmountFC ; }  set { withholdingtaxdatawtx.TaxableAmountFC  = value ; } }
                        public  double TaxableAmount { get { return  withholdingtaxdatawtx.TaxableAmount ; }  set { withholdingtaxdatawtx.TaxableAmount  = value ; } }
                public  string RoundingType { get { return  withholdingtaxdatawtx.RoundingType ; }  }
                        public  double Rate { get { return  withholdingtaxdatawtx.Rate ; }  set { withholdingtaxdatawtx.Rate  = value ; } }
                public  string Criteria { get { return  withholdingtaxdatawtx.Criteria ; }  }
                public  string Category { get { return  withholdingtaxdatawtx.Category ; }  }
                public  string BaseType { get { return  withholdingtaxdatawtx.BaseType ; }  }
                public  string GLAccount { get { return  withholdingtaxdatawtx.GLAccount ; }  }
                    private CylaLia.BaseLayer.DI.UserFields userfields;
                    public  CylaLia.BaseLayer.DI.UserFields UserFields {
                        get { 
                        // The wrapper is built on the first read only. Later reads return the
                        // cached instance, so the descriptor below is added to disposables once
                        // per wrapper.
                        if ( userfields  == null)
                            {
                                 userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxdatawtx.UserFields, this);    
                                 // The lambda reads the withholdingtaxdatawtx field when it is
                                 // invoked, not when it is created. It therefore follows any
                                 // object installed later by SetOriginalSapObject.
                                 disposables.Add(new DisposeDecriptor() { BaseObject =userfields , GetOriginSAPValueMethod = () => withholdingtaxdatawtx.UserFields, NameProperty = "UserFields" });
                            }
                            return userfields ; 
                        }
                    }
                public  int Count { get { return  withholdingtaxdatawtx.Count ; }  }
                public  int LineNum { get { return  withholdingtaxdatawtx.LineNum ; }  }
                public  int BaseDocEntry { get { return  withholdingtaxdatawtx.BaseDocEntry ; }  }
                public  int BaseDocLine { get { return  withholdingtaxdatawtx.BaseDocLine ; }  }
                public  int BaseDocType { get { return  withholdingtaxdatawtx.BaseDocType ; }  }
                public  int BaseDocumentReference { get { return  withholdingtaxdatawtx.BaseDocumentReference ; }  }
                        public  CylaLia.BaseLayer.DI.BoStatus Status
                        {
                            get
                            {
                                 // The COM status value is converted to the base-layer BoStatus.
                                 // This property has no setter.
                                 return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoStatus>(withholdingtaxdatawtx.Status); }
                            
                        }
                public  int TargetAbsEntry { get { return  withholdingtaxdatawtx.TargetAbsEntry ; }  }
                public  int TargetDocumentType { get { return  withholdingtaxdatawtx.TargetDocumentType ; }  }
                public  string WTAbsId { get { return  withholdingtaxdatawtx.WTAbsId ; }  set { withholdingtaxdatawtx.WTAbsId  = value ; } }
                        public  double ExemptRate { get { return  withholdingtaxdatawtx.ExemptRate ; }  set { withholdingtaxdatawtx.ExemptRate  = value ; } }
                public  double BaseNetAmountSys { get { return  withholdingtaxdatawtx.BaseNetAmountSys ; }  }
                public  double BaseNetAmountFC { get { return  withholdingtaxdatawtx.BaseNetAmountFC ; }  }
                public  double BaseNetAmount { get { return  withholdingtaxdatawtx.BaseNetAmount ; }  }
                public  double BaseVatAmountSys { get { return  withholdingtaxdatawtx.BaseVatAmountSys ; }  }
                public  double BaseVatAmountFC { get { return  withholdingtaxdatawtx.BaseVatAmountFC ; }  }
                public  double BaseVatAmount { get { return  withholdingtaxdatawtx.BaseVatAmount ; }  }
                public  double AccumBaseAmountSys { get { return  withholdingtaxdatawtx.AccumBaseAmountSys ; }  }
                public  double AccumBaseAmountFC { get { return  withholdingtaxdatawtx.AccumBaseAmountFC ; }  }
                public  double AccumBaseAmount { get { return  withholdingtaxdatawtx.AccumBaseAmount ; }  }
                public  double AccumWTaxAmountSys { get { return  withholdingtaxdatawtx.AccumWTaxAmountSys ; }  }
                public  double AccumWTaxAmountFC { get { return  withholdingtaxdatawtx.AccumWTaxAmountFC ; }  }
                public  double AccumWTaxAmount { get { return  withholdingtaxdatawtx.AccumWTaxAmount ; }  }
        public void SetCurrentLine(int LineNum)
        {
        
            // The COM call runs before Execute. If it throws, Execute is never reached for this
            // operation.
            withholdingtaxdatawtx.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }
        
        public void Add()
        {
        
            // As in SetCurrentLine, the COM Add runs first. An exception from it skips the Execute
            // call.
            withholdingtaxdatawtx.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }
    			
						
    /// <summary>
    /// After the release, the field is set to null, so any later forwarding property access throws
    /// NullReferenceException. The cached userfields wrapper is not cleared here.
    /// </summary>
    public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            // This returns the live COM reference rather than a wrapper, so callers act directly
            // on the same object this class forwards to.
            return withholdingtaxdatawtx;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of any other type, but it accepts
            // null. The cached userfields wrapper is not rebuilt, although its descriptor lambda
            // reads the new object.
            withholdingtaxdatawtx = (SAPbobsCOM.WithholdingTaxDataWTX)newObject;
        }
    }
}
