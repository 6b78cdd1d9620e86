/*
 * Exposes an SAP Business One DI API ActivityInstancesParams collection through the CylaLia
 * base-layer interface. Item and Add wrap each returned COM element with Wrapper.GetWrapper. Each
 * wrapped element goes into the inherited disposables list along with a delegate that repeats the
 * same call on the underlying collection, and the call is then reported to Execute by name.
 * ToXMLString and GetXMLSchema pass straight through without Execute. DisposeImp releases the held
 * COM object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof (SAPbobsCOM.ActivityInstancesParams))]
	[Log]
	class ActivityInstancesParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityInstancesParams
	{
#region Private fields

		private SAPbobsCOM.ActivityInstancesParams  activityinstancesparams;
		 
#endregion 

#region COM object reference

		public SAPbobsCOM.ActivityInstancesParams OriginalSapObject
		{
			get
            {
				return activityinstancesparams;
			}
			private set
            {				
				activityinstancesparams = value;
			}
		}

		public ActivityInstancesParamsSap(SAPbobsCOM.ActivityInstancesParams __activityinstancesparams)			
		{
			this.OriginalSapObject = __activityinstancesparams;
		}
#endregion

        

		
		#region Properties
		
 /// <summary>
 /// Held only in this wrapper and never passed to the SAP object.
 /// </summary>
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
							
public int Count
		{
			get
			{
				// Read from the COM collection on each access rather than cached.
				return this.activityinstancesparams.Count;
			}
		}
		#endregion
		
#region Methods

public CylaLia.BaseLayer.DI.ActivityInstanceParams Item(object vtIndex)
		{
			{
				var wrappedProp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityInstanceParams>(this.activityinstancesparams.Item(vtIndex), this);
				// The delegate captures vtIndex, so the element can be fetched again from whatever
				// object the wrapper holds at that time.
				disposables.Add(new DisposeDecriptor { BaseObject = wrappedProp, GetOriginSAPValueMethod = () => this.activityinstancesparams.Item(vtIndex), NameMethod = "Item" });
				Execute(this.OriginalSapObject, "Item");
				return wrappedProp;
			}
		}
		
public CylaLia.BaseLayer.DI.ActivityInstanceParams Add()
		{
			{
				var wrappedProp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityInstanceParams>(this.activityinstancesparams.Add(), this);
				disposables.Add(new DisposeDecriptor { BaseObject = wrappedProp, GetOriginSAPValueMethod = () => this.activityinstancesparams.Add(), NameMethod = "Add" });
				Execute(this.OriginalSapObject, "Add");
				return wrappedProp;
			}
		}
		
public void ToXMLFile(string bstrFileName)
		{
			{
				activityinstancesparams.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile");;				
			}
		}
		
public string ToXMLString()
		{
			{
				var wrappedProp = activityinstancesparams.ToXMLString(); 
			
				return wrappedProp;
			}
		}
		
public string GetXMLSchema()
		{
			{
				var wrappedProp = activityinstancesparams.GetXMLSchema(); 
			
				return wrappedProp;
			}
		}
		#endregion
#region DisposeHandling

public override void DisposeImp()
		{
			// Clearing the reference after release makes GetOriginalSapObject return null instead
			// of the released object.
			Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
		}
#endregion

public override object GetOriginalSapObject() => this.activityinstancesparams;
        /// <summary>
        /// Because of the dynamic cast, an object of the wrong type fails at run time rather than
        /// at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.activityinstancesparams = (dynamic)newObject;

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is not supported, so callers iterate with Count and Item.
			throw new System.NotSupportedException();
		}
    }
}
