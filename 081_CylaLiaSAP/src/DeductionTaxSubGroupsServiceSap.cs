/*
 * Wraps a COM service object for deduction tax subgroups behind the CylaLia interface and forwards
 * each call to the held COM object. Arguments arrive as wrapper objects and are unwrapped to their
 * COM objects before the call, and COM results are wrapped again with this instance as parent.
 * Each returned wrapper is recorded in the inherited disposables list together with a lambda that
 * repeats the same call. Every operation then passes the COM service and the operation name to the
 * inherited Execute.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	[Wraps(WrapperType=typeof(SAPbobsCOM.DeductionTaxSubGroupsService))]
	internal class DeductionTaxSubGroupsServiceSap : BaseCOMBridge,CylaLia.BaseLayer.DI.DeductionTaxSubGroupsService,IBaseSap, IDisposable
	{

		/// <summary>
		/// The held COM object is written by the constructor, by the property's private setter and
		/// by SetOriginalSapObject, and DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.DeductionTaxSubGroupsService deductiontaxsubgroupsservice;
		public SAPbobsCOM.DeductionTaxSubGroupsService OriginalSapObject
		{
    get
    		{
    			return deductiontaxsubgroupsservice;
    		}
    	 private set
    		{
    			this.deductiontaxsubgroupsservice = value;
    		}
    }
		public DeductionTaxSubGroupsServiceSap(SAPbobsCOM.DeductionTaxSubGroupsService __deductiontaxsubgroupsservice)
		{			
			this.deductiontaxsubgroupsservice = __deductiontaxsubgroupsservice;
		}

		private string token;
		public string Token
		{
    get 
    		{
    			return this.token;
    		}
    set 
    		{
    			this.token = value;
    		}
    }
		public object GetDataInterface(CylaLia.BaseLayer.DI.DeductionTaxSubGroupsServiceDataInterfaces enumMSDI)
		{
			// The CylaLia enum value is converted to the COM enum type before the call, and the
			// COM result is wrapped with this service as its parent.
			return(object)Wrapper.Wrapper.GetWrapper(this.deductiontaxsubgroupsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DeductionTaxSubGroupsServiceDataInterfaces>(enumMSDI)), this); 
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return(object)Wrapper.Wrapper.GetWrapper(this.deductiontaxsubgroupsservice.GetDataInterfaceFromXMLFile( bstrFileName), this); 
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return(object)Wrapper.Wrapper.GetWrapper(this.deductiontaxsubgroupsservice.GetDataInterfaceFromXMLString( bstrXMLString), this); 
		}


		public CylaLia.BaseLayer.DI.DeductionTaxSubGroupParams AddDeductionTaxSubGroup (CylaLia.BaseLayer.DI.DeductionTaxSubGroup pIDeductionTaxSubGroup )
		{
			// The argument must be a DeductionTaxSubGroupSap, because any other implementation
			// makes the as-cast give null and the member access then throws
			// NullReferenceException.
			var _pideductiontaxsubgroup = (pIDeductionTaxSubGroup as DeductionTaxSubGroupSap).OriginalSapObject;
			var returValue = (this.deductiontaxsubgroupsservice.AddDeductionTaxSubGroup( _pideductiontaxsubgroup)).GetWrapper<SAPbobsCOM.DeductionTaxSubGroupParams>(this);
			// The descriptor keeps three things: the returned wrapper, a lambda that calls
			// AddDeductionTaxSubGroup again with the same unwrapped COM argument, and the method
			// name.
			disposables.Add(
							new DisposeDecriptor
							{								
								BaseObject = returValue,
								GetOriginSAPValueMethod = () => { return this.deductiontaxsubgroupsservice.AddDeductionTaxSubGroup(_pideductiontaxsubgroup);  },
								NameMethod = "AddDeductionTaxSubGroup"
							});
			Execute(this.OriginalSapObject, "AddDeductionTaxSubGroup");
				return returValue;
		}

		public void UpdateDeductionTaxSubGroup (CylaLia.BaseLayer.DI.DeductionTaxSubGroup pIDeductionTaxSubGroup )
		{
			// This has the same wrapper-type precondition as the add call, but since nothing is
			// returned, no descriptor is added before Execute.
			var p = (pIDeductionTaxSubGroup as DeductionTaxSubGroupSap).OriginalSapObject;
			this.deductiontaxsubgroupsservice.UpdateDeductionTaxSubGroup( p);
Execute(this.OriginalSapObject, "UpdateDeductionTaxSubGroup");
		}

		public CylaLia.BaseLayer.DI.DeductionTaxSubGroup GetDeductionTaxSubGroup (CylaLia.BaseLayer.DI.DeductionTaxSubGroupParams pIDeductionTaxSubGroupParams )
		{
			var _pideductiontaxsubgroupparams = (pIDeductionTaxSubGroupParams as DeductionTaxSubGroupParamsSap).OriginalSapObject;
			var returValue = (this.deductiontaxsubgroupsservice.GetDeductionTaxSubGroup( _pideductiontaxsubgroupparams)).GetWrapper<SAPbobsCOM.DeductionTaxSubGroup>(this);
			disposables.Add(
							new DisposeDecriptor
							{								
								BaseObject = returValue,
								GetOriginSAPValueMethod = () => { return this.deductiontaxsubgroupsservice.GetDeductionTaxSubGroup(_pideductiontaxsubgroupparams);  },
								NameMethod = "GetDeductionTaxSubGroup"
							});
			Execute(this.OriginalSapObject, "GetDeductionTaxSubGroup");
				return returValue;
		}


		public CylaLia.BaseLayer.DI.DeductionTaxSubGroupsParams GetDeductionTaxSubGroupList ()
		{
			var p = (this.deductiontaxsubgroupsservice.GetDeductionTaxSubGroupList()).GetWrapper<SAPbobsCOM.DeductionTaxSubGroupsParams>(this); 
			disposables.Add(
				new DisposeDecriptor
				{								
					BaseObject = p,
					GetOriginSAPValueMethod = () => { return this.deductiontaxsubgroupsservice.GetDeductionTaxSubGroupList();  },
					NameMethod = "GetDeductionTaxSubGroupList"
				});
			Execute(this.OriginalSapObject, "GetDeductionTaxSubGroupList");
				return p;
		}


		public override void DisposeImp()
		{
			// Releases the COM object, then clears the reference through the private setter.
			Memory.ReleaseCOMObject( OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.deductiontaxsubgroupsservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The direct cast throws InvalidCastException when newObject is a non-null object of
			// another type.
			this.deductiontaxsubgroupsservice = (SAPbobsCOM.DeductionTaxSubGroupsService)newObject;
		}
		}}
