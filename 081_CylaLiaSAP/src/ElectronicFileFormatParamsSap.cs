/*
 * Wraps a SAP Business One ElectronicFileFormatParams COM object and forwards its properties and
 * XML calls to it. The void XML methods call the base Execute with the method name after the COM
 * call returns. Token is kept only on the wrapper. Disposal releases the COM object and clears the
 * shared field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP {
[Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicFileFormatParams))]
internal class ElectronicFileFormatParamsSap : BaseCOMBridge, ElectronicFileFormatParams {
/// <summary>
/// Backing field for every forwarded member. SetOriginalSapObject replaces it, so later calls go to
/// the new object.
/// </summary>
SAPbobsCOM.ElectronicFileFormatParams electronicfileformatparams;
public SAPbobsCOM.ElectronicFileFormatParams OriginalSapObject { get => electronicfileformatparams; private set => electronicfileformatparams = value; }

public ElectronicFileFormatParamsSap(SAPbobsCOM.ElectronicFileFormatParams __electronicfileformatparams)  => electronicfileformatparams = __electronicfileformatparams; 
/// <summary>
/// Never passed to the COM object; it lives only on this wrapper.
/// </summary>
private string token;
public string Token { get => this.token; set => this.token = value; }

public int FormatID { get => electronicfileformatparams.FormatID;set => electronicfileformatparams.FormatID = value; }

public string Name { get => electronicfileformatparams.Name;set => electronicfileformatparams.Name = value; }

public void ToXMLFile(string bstrFileName) {
electronicfileformatparams.ToXMLFile(bstrFileName);
// If the COM call throws, Execute is not reached.
this.Execute(this.OriginalSapObject, "ToXMLFile");
}

/// <summary>
/// Unlike the void XML methods, the string-returning calls skip Execute.
/// </summary>
public string ToXMLString() => 
electronicfileformatparams.ToXMLString();

public string GetXMLSchema() => 
electronicfileformatparams.GetXMLSchema();

public void FromXMLFile(string bstrFileName) {
electronicfileformatparams.FromXMLFile(bstrFileName);
this.Execute(this.OriginalSapObject, "FromXMLFile");
}

public void FromXMLString(string bstrXML) {
electronicfileformatparams.FromXMLString(bstrXML);
this.Execute(this.OriginalSapObject, "FromXMLString");
}

/// <summary>
/// After this the field is null, so any forwarded member throws NullReferenceException.
/// </summary>
public override void DisposeImp() {
CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
this.OriginalSapObject = null;
}

public override object GetOriginalSapObject() => 
    electronicfileformatparams;
/// <summary>
/// The dynamic value is converted at runtime. An object not implementing the interface fails with a
/// RuntimeBinderException.
/// </summary>
public override void SetOriginalSapObject(dynamic newObject) => 
    electronicfileformatparams = newObject;
}

}
