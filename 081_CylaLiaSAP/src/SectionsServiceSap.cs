/*
 * Wraps a SAP Business One SectionsService COM object behind the base-layer DI SectionsService
 * interface. Each method unwraps its wrapper arguments to their raw SAP objects, calls the
 * matching COM method, and wraps any returned COM object through Wrapper.GetWrapper with this
 * service as parent. Calls that return an object then record a dispose descriptor in the inherited
 * disposables list. Every add, update, delete and get call ends by passing the raw service and the
 * method name to Execute. DisposeImp releases the COM object and clears the reference.
 */
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType= typeof(SAPbobsCOM. SectionsService))]
	[global::PostSharp.Patterns.Diagnostics.Log]
	internal class SectionsServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.SectionsService, global::System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		// fields
		private global::SAPbobsCOM.SectionsService sectionsservice;

		/// <summary>
		/// Only stored and returned through Token; nothing in this class reads it.
		/// </summary>
		private global::System.String token;

		// properties
		public global::SAPbobsCOM.SectionsService  OriginalSapObject
		{
			get
			{return sectionsservice;}
			private set
			{{sectionsservice = value;}}
		}

		public string Token
		{
			get
			{return token;}
			set
			{{token = value;}}
		}



		// class constructors
		public SectionsServiceSap(SAPbobsCOM. SectionsService __sectionsservice)
		{
			sectionsservice = __sectionsservice;
		}

		// methods
		public object GetDataInterface(CylaLia.BaseLayer.DI.SectionsServiceDataInterfaces enumMSDI)
		{
			
			
				// The base-layer enum value is mapped onto SAP's own enum before the COM call.
				SAPbobsCOM.SectionsServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SectionsServiceDataInterfaces>(enumMSDI);
				System.Object dataInterface=CylaLia.SAP.Wrapper.Wrapper.GetWrapper(sectionsservice.GetDataInterface(_enummsdi),this);;
				

				return dataInterface;
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			
			
				
				System.Object dataInterface=CylaLia.SAP.Wrapper.Wrapper.GetWrapper(sectionsservice.GetDataInterfaceFromXMLFile(bstrFileName),this);;
				

				return dataInterface;
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			
			
				
				System.Object dataInterface=CylaLia.SAP.Wrapper.Wrapper.GetWrapper(sectionsservice.GetDataInterfaceFromXMLString(bstrXMLString),this);;
				

				return dataInterface;
		}

		public global::CylaLia.BaseLayer.DI.SectionParams AddSection(global::CylaLia.BaseLayer.DI.Section pISection)
		{
			
			
				// The `as` cast gives null for a null argument or one that is not a SectionSap, so
				// reading OriginalSapObject then throws NullReferenceException before SAP is
				// reached.
				SAPbobsCOM.Section _pisection = (pISection as SectionSap).OriginalSapObject;
				
				var _return = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.SectionParams>(sectionsservice.AddSection(_pisection),this);
				// The descriptor keeps the wrapper together with a lambda that, when invoked,
				// calls AddSection on the COM service again with the same raw argument.
				disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
				{
					BaseObject = _return,
					GetOriginSAPValueMethod = () => { return sectionsservice.AddSection(_pisection);},
					NameMethod = nameof(AddSection)
				});
				// Execute runs only after the COM call has returned and its result has been
				// wrapped and registered.
				Execute(this.OriginalSapObject, nameof(AddSection));
				
					return _return;
		}

		public void UpdateSection(global::CylaLia.BaseLayer.DI.Section pISection)
		{
			
			
				SAPbobsCOM.Section _pisection = (pISection as SectionSap).OriginalSapObject;
				
				// No result comes back here, so no dispose descriptor is added.
				sectionsservice.UpdateSection(_pisection);
				Execute(this.OriginalSapObject, nameof(UpdateSection));
		}

		public void DeleteSection(global::CylaLia.BaseLayer.DI.SectionParams pISectionParams)
		{
			
			
				// Same null-or-wrong-type rule as in AddSection: a non-SectionParamsSap argument
				// throws before deletion.
				SAPbobsCOM.SectionParams _pisectionparams = (pISectionParams as SectionParamsSap).OriginalSapObject;
				
				sectionsservice.DeleteSection(_pisectionparams);
				Execute(this.OriginalSapObject, nameof(DeleteSection));
		}

		public global::CylaLia.BaseLayer.DI.Section GetSection(global::CylaLia.BaseLayer.DI.SectionParams pISectionParams)
		{
			
			
				SAPbobsCOM.SectionParams _pisectionparams = (pISectionParams as SectionParamsSap).OriginalSapObject;
				
				var _return = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Section>(sectionsservice.GetSection(_pisectionparams),this);
				disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
				{
					BaseObject = _return,
					GetOriginSAPValueMethod = () => { return sectionsservice.GetSection(_pisectionparams);},
					NameMethod = nameof(GetSection)
				});
				Execute(this.OriginalSapObject, nameof(GetSection));
				
					return _return;
		}

		public global::CylaLia.BaseLayer.DI.SectionsParams GetSectionList()
		{
			
			
				
				// Takes no argument, so the registered lambda repeats the call with nothing
				// captured but the service.
				var _return = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.SectionsParams>(sectionsservice.GetSectionList(),this);
				disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
				{
					BaseObject = _return,
					GetOriginSAPValueMethod = () => { return sectionsservice.GetSectionList();},
					NameMethod = nameof (GetSectionList)
				});
				Execute(this.OriginalSapObject, nameof(GetSectionList));
				
					return _return;
		}

		public override void DisposeImp()
		{

			// The release runs before the field is cleared, so the COM object is still reachable
			// when it is freed.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			OriginalSapObject = null;
		}

		public override System.Object GetOriginalSapObject()
		{
				
				System.Object originalObject=sectionsservice;;
				

				return originalObject;
		}

		public override void SetOriginalSapObject(System.Object newObject)
		{
			
			// The dynamic conversion is checked only at run time, so an object that cannot convert
			// to SectionsService fails here rather than at compile time.
			this.sectionsservice = (dynamic)newObject;
		}
	}

}
