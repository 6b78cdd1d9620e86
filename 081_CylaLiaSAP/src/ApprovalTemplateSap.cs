/*
 * Adapts a SAPbobsCOM approval template COM object to the CylaLia.BaseLayer.DI.ApprovalTemplate
 * interface. Scalar properties read and write straight through to the held COM object, and yes/no
 * values pass through Wrapper.ConvertEnum in each direction. The five child collections are
 * wrapped lazily on first access, cached, and each registered in the inherited disposables list
 * with a delegate that re-reads the matching COM property. XML loading and file export forward to
 * the COM object and then call the inherited Execute with the operation name. DisposeImp releases
 * the COM object, after which every forwarding member would dereference null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Runtime.CompilerServices;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	/// <summary>
	/// Wraps names the SAPbobsCOM type this class adapts. The Log entries apply logging by member
	/// and type accessibility, and the exclusion entry and AttributePriority values decide which
	/// members end up logged.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplate))]
	[Log(AttributeTargetElements = MulticastTargets.Method, AttributeExclude = true)]
	[Log(AttributeTargetMemberAttributes = MulticastAttributes.Public, AttributeTargetElements = MulticastTargets.Constructor | MulticastTargets.Method | MulticastTargets.Property, AttributePriority = 2)]
	[Log(AttributeTargetTypeAttributes = MulticastAttributes.Public, AttributePriority = 1)]
	[Log(AttributeTargetMemberAttributes = MulticastAttributes.Internal, AttributeTargetElements = MulticastTargets.Constructor | MulticastTargets.Method | MulticastTargets.Property, AttributePriority = 2)]
	[Log(AttributeTargetTypeAttributes = MulticastAttributes.Internal, AttributePriority = 1)]
	internal class ApprovalTemplateSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalTemplate
	{
		/// <summary>
		/// The constructor or SetOriginalSapObject sets this field, and DisposeImp clears it. Every
		/// forwarding member reads it without a null check.
		/// </summary>
		private SAPbobsCOM.ApprovalTemplate approvaltemplate;
		public SAPbobsCOM.ApprovalTemplate OriginalSapObject
		{
			get { return approvaltemplate; }
			private set { approvaltemplate = value; }
		}
		/// <summary>
		/// The argument is stored as is, so a null is accepted here and only fails when a member
		/// first forwards to it.
		/// </summary>
		public ApprovalTemplateSap(SAPbobsCOM.ApprovalTemplate __approvaltemplate)
		{
			approvaltemplate = __approvaltemplate;
		}
		/// <summary>
		/// Token lives only in this wrapper and is never written to or read from the COM object.
		/// </summary>
		private string @_Token;
		public string Token { get { return (string)@_Token; } set { @_Token = (string)value; } }
		/// <summary>
		/// Code is read-only because only a getter forwards to the COM object.
		/// </summary>
		public int Code { get { return approvaltemplate.Code; } }
		public string Name { get { return approvaltemplate.Name; } set { approvaltemplate.Name = value; } }
		public string Remarks { get { return approvaltemplate.Remarks; } set { approvaltemplate.Remarks = value; } }
		/// <summary>
		/// Both directions go through ConvertEnum, so the local and SAPbobsCOM BoYesNoEnum types
		/// never meet at the interface boundary.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum UseTerms { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(approvaltemplate.UseTerms); } set { approvaltemplate.UseTerms = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsActive { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(approvaltemplate.IsActive); } set { approvaltemplate.IsActive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
		private CylaLia.BaseLayer.DI.ApprovalTemplateUsers approvaltemplateusers;
		public CylaLia.BaseLayer.DI.ApprovalTemplateUsers ApprovalTemplateUsers
		{
			get
			{
				// The first read builds the wrapper with this as parent and registers it. Later
				// reads return the cached instance without touching the COM property again.
				if ((approvaltemplateusers == null))
				{
					this.approvaltemplateusers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateUsers>(approvaltemplate.ApprovalTemplateUsers, this);
					// The delegate reads approvaltemplate each time it is invoked. It therefore
					// returns the collection of whatever object the field holds at that moment,
					// including one set later through SetOriginalSapObject.
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = approvaltemplateusers,
						GetOriginSAPValueMethod = delegate() { return approvaltemplate.ApprovalTemplateUsers; },
						NameProperty = "ApprovalTemplateUsers"
					});
				}
				return approvaltemplateusers;
			}
		}
		private CylaLia.BaseLayer.DI.ApprovalTemplateStages approvaltemplatestages;
		/// <summary>
		/// Stages, documents, terms and queries follow the same lazy wrap-and-register pattern as
		/// ApprovalTemplateUsers. Each keeps its own cache field and registers under its own
		/// property name.
		/// </summary>
		public CylaLia.BaseLayer.DI.ApprovalTemplateStages ApprovalTemplateStages
		{
			get
			{
				if ((approvaltemplatestages == null))
				{
					this.approvaltemplatestages = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateStages>(approvaltemplate.ApprovalTemplateStages, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = approvaltemplatestages,
						GetOriginSAPValueMethod = delegate() { return approvaltemplate.ApprovalTemplateStages; },
						NameProperty = "ApprovalTemplateStages"
					});
				}
				return approvaltemplatestages;
			}
		}
		private CylaLia.BaseLayer.DI.ApprovalTemplateDocuments approvaltemplatedocuments;
		public CylaLia.BaseLayer.DI.ApprovalTemplateDocuments ApprovalTemplateDocuments
		{
			get
			{
				if ((approvaltemplatedocuments == null))
				{
					this.approvaltemplatedocuments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateDocuments>(approvaltemplate.ApprovalTemplateDocuments, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = approvaltemplatedocuments,
						GetOriginSAPValueMethod = delegate() { return approvaltemplate.ApprovalTemplateDocuments; },
						NameProperty = "ApprovalTemplateDocuments"
					});
				}
				return approvaltemplatedocuments;
			}
		}
		private CylaLia.BaseLayer.DI.ApprovalTemplateTerms approvaltemplateterms;
		public CylaLia.BaseLayer.DI.ApprovalTemplateTerms ApprovalTemplateTerms
		{
			get
			{
				if ((approvaltemplateterms == null))
				{
					this.approvaltemplateterms = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateTerms>(approvaltemplate.ApprovalTemplateTerms, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = approvaltemplateterms,
						GetOriginSAPValueMethod = delegate() { return approvaltemplate.ApprovalTemplateTerms; },
						NameProperty = "ApprovalTemplateTerms"
					});
				}
				return approvaltemplateterms;
			}
		}
		private CylaLia.BaseLayer.DI.ApprovalTemplateQueries approvaltemplatequeries;
		public CylaLia.BaseLayer.DI.ApprovalTemplateQueries ApprovalTemplateQueries
		{
			get
			{
				if ((approvaltemplatequeries == null))
				{
					this.approvaltemplatequeries = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateQueries>(approvaltemplate.ApprovalTemplateQueries, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = approvaltemplatequeries,
						GetOriginSAPValueMethod = delegate() { return approvaltemplate.ApprovalTemplateQueries; },
						NameProperty = "ApprovalTemplateQueries"
					});
				}
				return approvaltemplatequeries;
			}
		}
		/// <summary>
		/// This property converts values the same way as UseTerms and IsActive. It is written
		/// straight through to the COM object, not cached.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsActiveWhenUpdatingDocuments { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(approvaltemplate.IsActiveWhenUpdatingDocuments); } set { approvaltemplate.IsActiveWhenUpdatingDocuments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
		public void ToXMLFile(string bstrFileName)
		{
			approvaltemplate.ToXMLFile(bstrFileName);
			// Execute runs after the COM call and receives the wrapped object and the operation
			// name. If ToXMLFile throws, Execute is not reached.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// The XML string and schema reads return the COM result directly and do not call
			// Execute.
			return approvaltemplate.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return approvaltemplate.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			approvaltemplate.FromXMLFile(bstrFileName);
			// Loading XML changes the COM object's own state, and Execute then follows with the
			// operation name. FromXMLString below repeats this order.
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			approvaltemplate.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			// The COM object is released first and the field cleared after. From then on, any
			// member here that forwards to approvaltemplate will throw NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			// This returns the same field that OriginalSapObject exposes.
			return approvaltemplate;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The assignment replaces the wrapped object, and the dynamic conversion to the
			// field's type is resolved at run time.
			approvaltemplate = (dynamic)newObject;
		}
	}
}
