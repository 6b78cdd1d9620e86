/*
 * Adapts a SAP Business One DI API DeterminationCriteria COM object to the
 * CylaLia.BaseLayer.DI.DeterminationCriteria interface. Most properties and methods forward to the
 * wrapped object held in one field, and BoYesNoEnum values are converted between the two enum
 * types. The XML methods that write a file or load data pass the wrapped object and the method
 * name to the base class's Execute after the COM call. DisposeImp releases the COM object, so the
 * wrapper is not usable afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using static PostSharp.Patterns.Diagnostics.LogLevel;
using NLog;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	/// <summary>
	///     Determination Criterias.
	/// </summary>
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeterminationCriteria))]
	internal class DeterminationCriteriaSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DeterminationCriteria
	{
		#region Private Member variables
		/// <summary>
		/// The single wrapped COM instance, which OriginalSapObject, every forwarding member and
		/// DisposeImp read or replace.
		/// </summary>
		SAPbobsCOM.DeterminationCriteria determinationcriteria;
		
		#endregion

		#region Public Properties

		/// <summary>
		/// Reterives the underlying SAP object wrapped by this class.
		/// </summary>
		public SAPbobsCOM.DeterminationCriteria OriginalSapObject
		{
			get
			{
				return determinationcriteria;
			}
			private set
			{
				determinationcriteria = value;
			}
         }

		#endregion

		#region Constructors

		/// <summary>
		/// Intialize a new instance of DeterminationCriteria class, with a DeterminationCriteria SAP object.
		/// </summary>
		/// <param name="__determinationcriteria">SAP DeterminationCriteria object that should be wrapped by this class</param>
		public DeterminationCriteriaSap(SAPbobsCOM.DeterminationCriteria __determinationcriteria):base()
		{
			determinationcriteria = __determinationcriteria;
		}

		#endregion

		#region DeterminationCriteria Members

		

		/// <summary>
		/// Stored only in this wrapper's own field and never passed to or read from the SAP object.
		/// </summary>
		public  string Token
		{
			get
			{
				return lhs;
			}
			set
			{
                lhs = value;

			}
		}
		string lhs;
		
		public  int DmcId
		{
			get
			{
				return determinationcriteria.DmcId ;
			}
			
		}
				
		public  string DeterminationCriteria
		{
			get
			{
				return determinationcriteria.DeterminationCriteria ;
			}
			
		}
		
		public  CylaLia.BaseLayer.DI.BoYesNoEnum IsActive
		{
			get
			{
				// Converts between the SAP and CylaLia enum types in both directions, so callers
				// never handle SAPbobsCOM types.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(determinationcriteria.IsActive) ;
			}
			set
			{
				determinationcriteria.IsActive   = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value) ;
			}
		}
		
		public  int Priority
		{
			get
			{
				return determinationcriteria.Priority ;
			}
			set
			{
				determinationcriteria.Priority   = value ;
			}
		}
		
		
		public  void ToXMLFile(string bstrFileName)
		{
			determinationcriteria.ToXMLFile (bstrFileName);
			// Runs only after the COM call returns without throwing, and receives the method name.
			// ToXMLString and GetXMLSchema skip this step.
			Execute(OriginalSapObject, "ToXMLFile");
			
		}
		
		public  string ToXMLString()
		{
			return determinationcriteria.ToXMLString ();
			
		}
		
		public  string GetXMLSchema()
		{
			return determinationcriteria.GetXMLSchema ();
			
		}
		
		public  void FromXMLFile(string bstrFileName)
		{
			determinationcriteria.FromXMLFile (bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
			
		}
		
		public  void FromXMLString(string bstrXML)
		{
			determinationcriteria.FromXMLString (bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
			
		}
		#endregion
		
		
		#region IBaseSap Members

		public override void DisposeImp()
		{
			// Releases the COM reference and then clears the field, so any later member that
			// reaches the wrapped object meets a null reference.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
		 return determinationcriteria;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The conversion goes through dynamic, so an object of another type fails only at
			// runtime, when it is assigned.
			OriginalSapObject = (dynamic) newObject;
		}
		#endregion
		}
}
