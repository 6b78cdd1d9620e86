/*
 * Wraps an SAP Business One DI API tributary-info collection for a business place behind the
 * CylaLia BusinessPlaceTributaryInfos interface. Property reads and writes go straight through to
 * the wrapped COM object. Add, SetCurrentLine and Delete call the COM method first, then hand the
 * wrapped object and the method name to the base bridge's Execute. DisposeImp releases the COM
 * object and clears the field, so later member use fails with a null reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
namespace CylaLia.SAP
{
[Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPlaceTributaryInfos))]
    class BusinessPlaceTributaryInfosSap:BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPlaceTributaryInfos
    {
        /// <summary>
        /// Nothing in this class reads it; it is only stored for callers.
        /// </summary>
        private string token;
        private SAPbobsCOM.BusinessPlaceTributaryInfos businessplacetributaryinfos=default(SAPbobsCOM.BusinessPlaceTributaryInfos);
        public SAPbobsCOM.BusinessPlaceTributaryInfos OriginalSapObject { get { return businessplacetributaryinfos; } private set { businessplacetributaryinfos = value; } }
public BusinessPlaceTributaryInfosSap(SAPbobsCOM.BusinessPlaceTributaryInfos __businessplacetributaryinfos){businessplacetributaryinfos = __businessplacetributaryinfos;}
        public string Token { get { return token; } set { this.token = value; } }
/// <summary>
/// Count, BPLID and TributaryID are read-only here; the remaining properties also write through to
/// the COM object.
/// </summary>
public int Count { get { return businessplacetributaryinfos.Count;} }
public int BPLID { get { return businessplacetributaryinfos.BPLID;} }
public int TributaryID { get { return businessplacetributaryinfos.TributaryID;} }
public int TributaryType { get { return businessplacetributaryinfos.TributaryType;} set { businessplacetributaryinfos.TributaryType = value;} }
public System.DateTime TTStartDate { get { return businessplacetributaryinfos.TTStartDate;} set { businessplacetributaryinfos.TTStartDate = value;} }
public System.DateTime TTEndDate { get { return businessplacetributaryinfos.TTEndDate;} set { businessplacetributaryinfos.TTEndDate = value;} }
public int TributaryRegimeCode { get { return businessplacetributaryinfos.TributaryRegimeCode;} set { businessplacetributaryinfos.TributaryRegimeCode = value;} }
public System.DateTime TRCStartDate { get { return businessplacetributaryinfos.TRCStartDate;} set { businessplacetributaryinfos.TRCStartDate = value;} }
public System.DateTime TRCEndDate { get { return businessplacetributaryinfos.TRCEndDate;} set { businessplacetributaryinfos.TRCEndDate = value;} }
public void Add(){
businessplacetributaryinfos.Add();
Execute(OriginalSapObject, "Add");
}
/// <summary>
/// In DI API line collections, properties read the selected line, so this must come before those
/// reads.
/// </summary>
public void SetCurrentLine(int LineNumber){
businessplacetributaryinfos.SetCurrentLine(LineNumber);
Execute(OriginalSapObject, "SetCurrentLine");
}
public void Delete(){
businessplacetributaryinfos.Delete();
Execute(OriginalSapObject, "Delete");
}
public override void DisposeImp(){CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);OriginalSapObject=null;
}
public override object GetOriginalSapObject() {return businessplacetributaryinfos;}
public override void SetOriginalSapObject(object newObject) {
// The dynamic cast is checked at run time; an object of another type throws on assignment.
this.businessplacetributaryinfos = (dynamic)newObject;
}
}
}
