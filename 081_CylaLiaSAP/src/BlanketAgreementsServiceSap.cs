/*
 * Wraps an SAP Business One DI API blanket agreements service COM object behind the layer's
 * BlanketAgreementsService interface. Each call unwraps incoming wrapper arguments to their raw
 * SAPbobsCOM objects and forwards them to the held service. Any COM result is passed through
 * Wrapper.GetWrapper with this instance as the second argument. Each of the six agreement
 * operations then calls the inherited Execute with the raw service and the method name, and those
 * that return an object first record it in the inherited disposables list. DisposeImp releases the
 * held COM object, after which the instance holds null.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using PostSharp.Patterns.Diagnostics;


    using CylaLia.SAP.Wrapper;
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreementsService))]

    internal class BlanketAgreementsServiceSap : BaseCOMBridge, BlanketAgreementsService , IBaseSap
    {        
        /// <summary>
        /// Raw COM service, set by the constructor or SetOriginalSapObject and null after
        /// DisposeImp; every forwarding method dereferences it without a check.
        /// </summary>
        private SAPbobsCOM.BlanketAgreementsService blanketagreementsservice = null;
        /// <summary>
        /// Stored and returned unchanged by Token; nothing in this class reads it.
        /// </summary>
        private string  token = null;

		public SAPbobsCOM.BlanketAgreementsService OriginalSapObject
        {
            get
            { 
									return blanketagreementsservice;
				}
            private set
            { 
									// The cast through object throws InvalidCastException for any
									// other type but accepts null, which DisposeImp relies on.
									blanketagreementsservice = ((SAPbobsCOM.BlanketAgreementsService)((System.Object)(value)));
				}
        }
        
        /// <summary>
        /// A null argument is stored without complaint and fails only when a method forwards to it.
        /// </summary>
        public BlanketAgreementsServiceSap(SAPbobsCOM.BlanketAgreementsService __blanketagreementsservice)
        { 
            this.blanketagreementsservice = __blanketagreementsservice; 
        } 
        
        public System.String Token
        {
            get
            { 
									return token; 
				}
            set
            { 
									token = value; 
				}
        }
        /// <summary>
        /// The layer enum is converted to the SAPbobsCOM enum before the call; the three
        /// data-interface methods neither register a disposable nor call Execute.
        /// </summary>
        public System.Object GetDataInterface( CylaLia.BaseLayer.DI.BlanketAgreementsServiceDataInterfaces  enumMSDI)
        { 
						SAPbobsCOM.BlanketAgreementsServiceDataInterfaces _enumMSDI =    Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BlanketAgreementsServiceDataInterfaces>(enumMSDI);
						 dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetDataInterface( _enumMSDI ), this);
						return returnData;
				}
        public System.Object GetDataInterfaceFromXMLFile( System.String  bstrFileName)
        { 
						dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetDataInterfaceFromXMLFile( bstrFileName ), this);
						return returnData;
				}
        public System.Object GetDataInterfaceFromXMLString( System.String  bstrXMLString)
        { 
						dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetDataInterfaceFromXMLString( bstrXMLString ), this);
						return returnData;
				}
        public BlanketAgreementParams AddBlanketAgreement( BlanketAgreement  pIBlanketAgreement)
        { 
						 // Precondition: the argument must be a BlanketAgreementSap, otherwise the
						 // as cast yields null and reading OriginalSapObject throws
						 // NullReferenceException before the service is reached.
						 SAPbobsCOM.BlanketAgreement _piblanketagreement = (pIBlanketAgreement as BlanketAgreementSap).OriginalSapObject;
						 dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.AddBlanketAgreement( _piblanketagreement ), this);
																								        dynamic disposeObject = returnData;
																														// The descriptor pairs the returned wrapper with a
																														// delegate that repeats the same service call on the
																														// same raw argument, plus the method name;
																														// GetBlanketAgreement, GetBlanketAgreementList and
																														// GetRelatedDocuments follow the same pattern.
																														disposables.Add(new DisposeDecriptor { BaseObject   = disposeObject , GetOriginSAPValueMethod  = delegate { return this.blanketagreementsservice.AddBlanketAgreement( _piblanketagreement ); } , NameMethod = "AddBlanketAgreement"});
																														 // Execute runs after the result is wrapped and
																														 // registered, and receives the raw service rather
																														 // than the result.
																														 Execute(this.OriginalSapObject,"AddBlanketAgreement");
						return returnData;
				}
        public void UpdateBlanketAgreement( BlanketAgreement  pIBlanketAgreement)
        { 
						 SAPbobsCOM.BlanketAgreement _piblanketagreement = (pIBlanketAgreement as BlanketAgreementSap).OriginalSapObject;
						  // Update and Cancel return nothing, so no wrapper or descriptor is
						  // created; only Execute follows the call.
						  this.blanketagreementsservice.UpdateBlanketAgreement( _piblanketagreement ); 
						 Execute(this.OriginalSapObject,"UpdateBlanketAgreement");
				}
        public BlanketAgreement GetBlanketAgreement( BlanketAgreementParams  pIBlanketAgreementParams)
        { 
						 SAPbobsCOM.BlanketAgreementParams _piblanketagreementparams = (pIBlanketAgreementParams as BlanketAgreementParamsSap).OriginalSapObject;
						 dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetBlanketAgreement( _piblanketagreementparams ), this);
																								        dynamic disposeObject = returnData;
																														disposables.Add(new DisposeDecriptor { BaseObject   = disposeObject , GetOriginSAPValueMethod  = delegate { return this.blanketagreementsservice.GetBlanketAgreement( _piblanketagreementparams ); } , NameMethod = "GetBlanketAgreement"});
																														 Execute(this.OriginalSapObject,"GetBlanketAgreement");
						return returnData;
				}
        public BlanketAgreementsParams GetBlanketAgreementList()
        { 
						 dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetBlanketAgreementList(), this);
																								        dynamic disposeObject = returnData;
																														disposables.Add(new DisposeDecriptor { BaseObject   = disposeObject , GetOriginSAPValueMethod  = delegate { return this.blanketagreementsservice.GetBlanketAgreementList(); } , NameMethod = "GetBlanketAgreementList"});
																														 Execute(this.OriginalSapObject,"GetBlanketAgreementList");
						return returnData;
				}
        public void CancelBlanketAgreement( BlanketAgreementParams  pIBlanketAgreementParams)
        { 
						 SAPbobsCOM.BlanketAgreementParams _piblanketagreementparams = (pIBlanketAgreementParams as BlanketAgreementParamsSap).OriginalSapObject;
						  this.blanketagreementsservice.CancelBlanketAgreement( _piblanketagreementparams ); 
						 Execute(this.OriginalSapObject,"CancelBlanketAgreement");
				}
        public BlanketAgreementsDocuments GetRelatedDocuments( BlanketAgreementParams  pIBlanketAgreementParams)
        { 
						 SAPbobsCOM.BlanketAgreementParams _piblanketagreementparams = (pIBlanketAgreementParams as BlanketAgreementParamsSap).OriginalSapObject;
						 dynamic returnData = Wrapper.Wrapper.GetWrapper(this.blanketagreementsservice.GetRelatedDocuments( _piblanketagreementparams ), this);
																								        dynamic disposeObject = returnData;
																														disposables.Add(new DisposeDecriptor { BaseObject   = disposeObject , GetOriginSAPValueMethod  = delegate { return this.blanketagreementsservice.GetRelatedDocuments( _piblanketagreementparams ); } , NameMethod = "GetRelatedDocuments"});
																														 Execute(this.OriginalSapObject,"GetRelatedDocuments");
						return returnData;
				}

		/// <summary>
		/// The field is cleared through the private setter after release, so later forwarding calls
		/// throw NullReferenceException instead of reaching the released COM object.
		/// </summary>
		public override void DisposeImp()
		{
						#region Memory optimization  

						Memory.ReleaseCOMObject(this.OriginalSapObject);
						this.OriginalSapObject = null;

						#endregion

		}  

		public override object GetOriginalSapObject()
		{
			return this.blanketagreementsservice;
		}

		public override void SetOriginalSapObject(object newObject  )
		{
			// Unlike the constructor, this casts, so a non-service object throws
			// InvalidCastException; null is stored and leaves the instance as if disposed.
			this.blanketagreementsservice = ((SAPbobsCOM.BlanketAgreementsService)newObject);
		}
    }
}
