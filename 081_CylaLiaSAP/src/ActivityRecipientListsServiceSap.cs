/*
 * Adapts the SAP DI API ActivityRecipientListsService COM object to the CylaLia
 * ActivityRecipientListsService interface. Each operation unwraps CylaLia argument wrappers into
 * their SAP objects, calls the held COM service and wraps any result through Wrapper.GetWrapper
 * with this instance as parent. Get, Add and GetList also record a DisposeDecriptor for their
 * result, and all five CRUD and list calls end by passing the COM object and method name to
 * Execute. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityRecipientListsService))]
    class ActivityRecipientListsServiceSap : BaseCOMBridge,ActivityRecipientListsService
    {
        /// <summary>
        /// The single SAP COM service every method below calls; SetOriginalSapObject replaces it
        /// and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.ActivityRecipientListsService activityrecipientlistsservice;

        public SAPbobsCOM.ActivityRecipientListsService OriginalSapObject
        {
            get
            {
                return (SAPbobsCOM.ActivityRecipientListsService)activityrecipientlistsservice;
            }
            private set
            {
                activityrecipientlistsservice = value;
            }
        }
        
        public ActivityRecipientListsServiceSap(SAPbobsCOM.ActivityRecipientListsService __activityrecipientlistsservice)
        {
            activityrecipientlistsservice = __activityrecipientlistsservice;        
        }

        private string token;

        public string Token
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
		/// Maps the CylaLia enum value to the SAP enum of the same type name with ConvertEnum, then
		/// wraps whatever SAP returns; the result is typed only as object.
		/// </summary>
		public  object GetDataInterface(CylaLia.BaseLayer.DI.ActivityRecipientListsServiceDataInterfaces enumMSDI) 
		{
			object RetVal = Wrapper.Wrapper.GetWrapper(
            activityrecipientlistsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ActivityRecipientListsServiceDataInterfaces>(enumMSDI) ), this);
            return RetVal;
			}

		public  object GetDataInterfaceFromXMLFile(string bstrFileName) 
		{
			object RetVal = Wrapper.Wrapper.GetWrapper(
            activityrecipientlistsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return RetVal;
			}

		public  object GetDataInterfaceFromXMLString(string bstrXMLString) 
		{
			object RetVal = Wrapper.Wrapper.GetWrapper(
            activityrecipientlistsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return RetVal;
			}

		
		public CylaLia.BaseLayer.DI.ActivityRecipientList Get(CylaLia.BaseLayer.DI.ActivityRecipientListParams pIActivityRecipientListParams) 
		{
		// The argument must be an ActivityRecipientListParamsSap; a null or any other
		// implementation makes the as-cast null, so reading OriginalSapObject throws
		// NullReferenceException before SAP is called.
		SAPbobsCOM.ActivityRecipientListParams _piactivityrecipientlistparams = (pIActivityRecipientListParams as ActivityRecipientListParamsSap).OriginalSapObject;
		
			dynamic RetVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientList>(
        activityrecipientlistsservice.Get( _piactivityrecipientlistparams ), this);
        			// The delegate captures the same unwrapped params and repeats the SAP Get call
        			// when invoked, so it can fetch a fresh SAP object for this wrapper.
        			disposables.Add(new DisposeDecriptor { BaseObject = RetVal, GetOriginSAPValueMethod = delegate () { return activityrecipientlistsservice.Get( _piactivityrecipientlistparams  ); }, NameMethod = "Get" });

			// Runs only after the SAP call and the registration succeed; if Get throws, nothing is
			// registered and Execute is not reached.
			Execute(OriginalSapObject,"Get");
            return RetVal;
			}
		
		public CylaLia.BaseLayer.DI.ActivityRecipientListParams Add(CylaLia.BaseLayer.DI.ActivityRecipientList pIActivityRecipientList) 
		{
		SAPbobsCOM.ActivityRecipientList _piactivityrecipientlist = (pIActivityRecipientList as ActivityRecipientListSap).OriginalSapObject;
		
			dynamic RetVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientListParams>(
        activityrecipientlistsservice.Add( _piactivityrecipientlist ), this);
        			// As in Get, the delegate captures the unwrapped list and would call Add again
        			// each time it is invoked.
        			disposables.Add(new DisposeDecriptor { BaseObject = RetVal, GetOriginSAPValueMethod = delegate () { return activityrecipientlistsservice.Add( _piactivityrecipientlist  ); }, NameMethod = "Add" });

			Execute(OriginalSapObject,"Add");
            return RetVal;
			}
		
		public void Update(CylaLia.BaseLayer.DI.ActivityRecipientList pIActivityRecipientList) 
		{
		SAPbobsCOM.ActivityRecipientList _piactivityrecipientlist = (pIActivityRecipientList as ActivityRecipientListSap).OriginalSapObject;
		
			// Update and Delete return nothing from SAP, so no wrapper is built and no descriptor
			// is registered.
			activityrecipientlistsservice.Update(_piactivityrecipientlist );
			
			Execute(OriginalSapObject,"Update");
						}
		
		public void Delete(CylaLia.BaseLayer.DI.ActivityRecipientListParams pIActivityRecipientListParams) 
		{
		SAPbobsCOM.ActivityRecipientListParams _piactivityrecipientlistparams = (pIActivityRecipientListParams as ActivityRecipientListParamsSap).OriginalSapObject;
		
			activityrecipientlistsservice.Delete(_piactivityrecipientlistparams );
			
			Execute(OriginalSapObject,"Delete");
						}
		
		public CylaLia.BaseLayer.DI.ActivityRecipientListParamsCollection GetList() 
		{
			dynamic RetVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientListParamsCollection>(
        activityrecipientlistsservice.GetList(), this);
        			// The delegate takes no captured arguments; it simply repeats GetList.
        			disposables.Add(new DisposeDecriptor { BaseObject = RetVal, GetOriginSAPValueMethod = delegate () { return activityrecipientlistsservice.GetList(); }, NameMethod = "GetList" });

			Execute(OriginalSapObject,"GetList");
            return RetVal;
			}

        public override void DisposeImp()
        {
            // Releases the COM reference before clearing it; after this, OriginalSapObject returns
            // null and any further call on this instance throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object RetVal = activityrecipientlistsservice;
            return RetVal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException for an object of any other type; null is accepted and
            // stored.
            activityrecipientlistsservice = (SAPbobsCOM.ActivityRecipientListsService)newObject;
        }
	}
	}
