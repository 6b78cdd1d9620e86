/*
 * Adapts the SAP DI API ProjectsService COM object to the CylaLia.BaseLayer.DI.ProjectsService
 * interface. Each method unwraps CylaLia arguments to their SAP objects, calls the COM service,
 * wraps any returned SAP object through the Wrapper with this service as the second argument, and
 * then calls Execute with the method's name. Methods that return a project object also record a
 * DisposeDecriptor in the inherited disposables list. Every method reads the single
 * projectsservice field, which the constructor or SetOriginalSapObject sets and DisposeImp
 * releases and nulls.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	/// <summary>
	/// The attribute names SAPbobsCOM.ProjectsService as the COM type this class wraps.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.ProjectsService))]
	class ProjectsServiceSap: CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ProjectsService 
	{

		#region Properties
			#region originalObject
			/// <summary>
			/// Every method dereferences this field, so calls after DisposeImp has nulled it throw
			/// NullReferenceException.
			/// </summary>
			SAPbobsCOM.ProjectsService projectsservice;
			public SAPbobsCOM.ProjectsService OriginalSapObject 
			{ 
				get {
				    return projectsservice;
				}
                // The setter is private, and only DisposeImp uses it, to clear the field after
                // release.
                private set {
					projectsservice = value;
				}
			}
			#endregion originalObject

		public ProjectsServiceSap(SAPbobsCOM.ProjectsService __projectsservice)
		{
			// There is no null check, so a null argument only fails when a method is first called.
			this.projectsservice=__projectsservice;
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Backs Token, and nothing else in this class reads it.
		/// </summary>
		string pou;
/// <summary>
///<para>Property Token
///</para> 
///<para>Get/Set
///</para>
///</summary>
		public string Token
	{
			get
			{
				return this.pou;
			}
			set
			{
				this.pou=value;
			}
	}
/// <summary>
///<para>Method GetDataInterface
///</para> 
///<para>Parameter(s):
///<para>p, ProjectsServiceDataInterfaces
///</para></para>
///<para>Returns:
///<para>object
///</para></para>
///</summary>
		public object GetDataInterface(CylaLia.BaseLayer.DI.ProjectsServiceDataInterfaces enumMSDI)
		{
			// ConvertEnum maps the CylaLia enum value to the matching SAPbobsCOM enum before the
			// COM call.
			SAPbobsCOM.ProjectsServiceDataInterfaces p=CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectsServiceDataInterfaces>(enumMSDI);
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.projectsservice.GetDataInterface(p),this);
		}

/// <summary>
///<para>Method GetDataInterfaceFromXMLFile
///</para> 
///<para>Parameter(s):
///<para>p, bstrFileName
///</para></para>
///<para>Returns:
///<para>object
///</para></para>
///</summary>
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.projectsservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
		}

/// <summary>
///<para>Method GetDataInterfaceFromXMLString
///</para> 
///<para>Parameter(s):
///<para>p, bstrXMLString
///</para></para>
///<para>Returns:
///<para>object
///</para></para>
///</summary>
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.projectsservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
		}

/// <summary>
///<para>Method AddProject
///</para> 
///<para>Parameter(s):
///<para>pIProject, Project
///</para></para>
///<para>Returns:
///<para>ProjectParams
///</para></para>
///</summary>
		public CylaLia.BaseLayer.DI.ProjectParams AddProject(CylaLia.BaseLayer.DI.Project pIProject)
		{
			// The as-cast yields null for any Project that is not a ProjectSap, so such an
			// argument throws NullReferenceException here.
			SAPbobsCOM.Project _piproject=(pIProject as ProjectSap).OriginalSapObject;
			object ret = this.projectsservice.AddProject(_piproject).GetWrapper(this);
			// The descriptor keeps the wrapped result along with a lambda that, if invoked,
			// repeats the SAP AddProject call with the same captured SAP project.
			this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){
						BaseObject = ret,
			GetOriginSAPValueMethod = () => { return this.projectsservice.AddProject(_piproject); },
						NameMethod = "AddProject"
					});
			// Execute runs only after the COM call has returned, and it receives the raw SAP
			// service together with the method name.
			this.Execute(this.OriginalSapObject,"AddProject");
			// If the wrapper returns an object that does not implement ProjectParams, this cast
			// throws InvalidCastException.
			return (CylaLia.BaseLayer.DI.ProjectParams)ret;
		}

/// <summary>
///<para>Method UpdateProject
///</para> 
///<para>Parameter(s):
///<para>pIProject, Project
///</para></para>
///<para>Returns:
///<para>void
///</para></para>
///</summary>
		public void UpdateProject(CylaLia.BaseLayer.DI.Project pIProject)
		{
			// The argument must be a ProjectSap; any other type becomes null and throws.
			SAPbobsCOM.Project p=(pIProject as ProjectSap).OriginalSapObject;
			this.projectsservice.UpdateProject(p);
			this.Execute(this.OriginalSapObject,"UpdateProject");
		}

/// <summary>
///<para>Method DeleteProject
///</para> 
///<para>Parameter(s):
///<para>pIProjectParams, ProjectParams
///</para></para>
///<para>Returns:
///<para>void
///</para></para>
///</summary>
		public void DeleteProject(CylaLia.BaseLayer.DI.ProjectParams pIProjectParams)
		{
			// The argument must be a ProjectParamsSap for the same unwrapping reason.
			SAPbobsCOM.ProjectParams p=(pIProjectParams as ProjectParamsSap).OriginalSapObject;
			this.projectsservice.DeleteProject(p);
			this.Execute(this.OriginalSapObject,"DeleteProject");
		}

/// <summary>
///<para>Method GetProjectList
///</para> 
///<para>Returns:
///<para>ProjectsParams
///</para></para>
///</summary>
		public CylaLia.BaseLayer.DI.ProjectsParams GetProjectList()
		{
			// The list result is wrapped and registered in the same way as in AddProject.
			Object ret = this.projectsservice.GetProjectList().GetWrapper(this);
					this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){
					BaseObject = ret,
			GetOriginSAPValueMethod = () => { return this.projectsservice.GetProjectList(); },
					NameMethod = "GetProjectList"
				});
			this.Execute(this.OriginalSapObject,"GetProjectList");
			return (CylaLia.BaseLayer.DI.ProjectsParams)ret;
		}

/// <summary>
///<para>Method GetProject
///</para> 
///<para>Parameter(s):
///<para>pIProjectParams, ProjectParams
///</para></para>
///<para>Returns:
///<para>Project
///</para></para>
///</summary>
		public CylaLia.BaseLayer.DI.Project GetProject(CylaLia.BaseLayer.DI.ProjectParams pIProjectParams)
		{
			// The lambda below captures this unwrapped parameter object, so it can later repeat
			// GetProject with the same key.
			SAPbobsCOM.ProjectParams _piprojectparams=(pIProjectParams as ProjectParamsSap).OriginalSapObject;
			object ret = this.projectsservice.GetProject(_piprojectparams).GetWrapper(this);
			this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){
						BaseObject = ret,
			GetOriginSAPValueMethod = () => { return this.projectsservice.GetProject(_piprojectparams); },
						NameMethod = "GetProject"
					});
			this.Execute(this.OriginalSapObject,"GetProject");
			return (CylaLia.BaseLayer.DI.Project)ret;
		}
		#endregion Methods

		#region Dispose/disconstructor
		        public override void DisposeImp()
		{
            // The COM object is released first, then the field is set to null through the private
            // setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
		}
		#endregion
		#region GetOriginalSapObject
      public override object GetOriginalSapObject()
      {
         return this.projectsservice;
      }
		#endregion
		#region SetOriginalSapObject
		public override void SetOriginalSapObject(Object newObject)
		{
			// A non-null object of another type throws InvalidCastException, while null is stored
			// as it is.
			this.projectsservice=(SAPbobsCOM.ProjectsService) newObject;
		}
		#endregion
	}
}
