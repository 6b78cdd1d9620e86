/*
 * Wraps an SAPbobsCOM WebClientVariantEmbeddedChartValue2 COM object behind the CylaLia interface
 * of the same name. The Guid, Order and ColumnName properties and the XML methods all forward
 * straight to the one held object. ToXMLFile, FromXMLFile and FromXMLString then pass that object
 * and their method name to the inherited Execute. DisposeImp ends the wrapper's use.
 */
#region using directives
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using Microsoft.CSharp.RuntimeBinder;
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
#endregion
namespace CylaLia.SAP
{
[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartValue2))]
class WebClientVariantEmbeddedChartValue2Sap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2, IDisposable, IBaseSap
{
 /// <summary>
 /// The wrapped COM object that every forwarding member reads, set by the constructor or
 /// SetOriginalSapObject and nulled by DisposeImp.
 /// </summary>
 private SAPbobsCOM.WebClientVariantEmbeddedChartValue2 webclientvariantembeddedchartvalue2;

public SAPbobsCOM.WebClientVariantEmbeddedChartValue2 OriginalSapObject
	{
		get
		{
			return webclientvariantembeddedchartvalue2;
		}
		private set
		{
			webclientvariantembeddedchartvalue2 = value;
		}
	}
	
	public WebClientVariantEmbeddedChartValue2Sap(SAPbobsCOM.WebClientVariantEmbeddedChartValue2 __webclientvariantembeddedchartvalue2)
	{
		webclientvariantembeddedchartvalue2 = __webclientvariantembeddedchartvalue2;
	}
 /// <summary>
 /// Held only in this wrapper and never written to the COM object.
 /// </summary>
 private string tck;

public string Token
{
get{ return tck;}
set{ tck = value;}
}
 public string Guid
{
get{ return webclientvariantembeddedchartvalue2.Guid;}
set{ webclientvariantembeddedchartvalue2.Guid = value;}
}
 public int Order
{
get{ return webclientvariantembeddedchartvalue2.Order;}
set{ webclientvariantembeddedchartvalue2.Order = value;}
}
 public string ColumnName
{
get{ return webclientvariantembeddedchartvalue2.ColumnName;}
set{ webclientvariantembeddedchartvalue2.ColumnName = value;}
}
 public void ToXMLFile(string bstrFileName)
{
 webclientvariantembeddedchartvalue2.ToXMLFile(bstrFileName);
// Runs after the COM call has returned, so Execute sees the object's state after the file is
// written.
Execute(this.OriginalSapObject, "ToXMLFile");
}
 public string ToXMLString()
{
 return webclientvariantembeddedchartvalue2.ToXMLString();
}
 public string GetXMLSchema()
{
 return webclientvariantembeddedchartvalue2.GetXMLSchema();
}
 public void FromXMLFile(string bstrFileName)
{
 webclientvariantembeddedchartvalue2.FromXMLFile(bstrFileName);
Execute(this.OriginalSapObject, "FromXMLFile");
}
 public void FromXMLString(string bstrXML)
{
 webclientvariantembeddedchartvalue2.FromXMLString(bstrXML);
Execute(this.OriginalSapObject, "FromXMLString");
}
 public override void DisposeImp()
{
// Releases the COM object and then clears the field, so any later member call throws
// NullReferenceException.
Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
OriginalSapObject = null;
}
 public override object GetOriginalSapObject()
{
 return webclientvariantembeddedchartvalue2;
}
 public override void SetOriginalSapObject(object newObject)
{
 // The dynamic cast binds at runtime, so an object that cannot convert to the COM interface fails
 // here rather than at compile time.
 this.webclientvariantembeddedchartvalue2 = (dynamic)newObject;
}
}
}
