/*
 * Wraps an SAPbobsCOM.Teams COM object behind the CylaLia Teams interface. Scalar properties pass
 * straight through, while Browser, UserFields and TeamMembers are wrapped on first use. Each of
 * those wrappers is registered in the inherited disposables list. Add, Update, Remove and GetByKey
 * call the COM object and then Execute with the call's name, either directly inside the Token's
 * transaction or through a single non-transactional execution.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.Teams))]
  class TeamsSap:BaseCOMBridge, CylaLia.BaseLayer.DI.Teams {
        private SAPbobsCOM.Teams teams;

        public SAPbobsCOM.Teams OriginalSapObject { get => teams; private set => teams = value; }


        public TeamsSap(SAPbobsCOM.Teams __teams) { teams = __teams;    }
    private string ruu;
    /// <summary>
    /// Token chooses the transaction context that TransactionManager checks in the four data
    /// methods.
    /// </summary>
    public string Token {get{return ruu;} set{ruu=value;}}
    private CylaLia.BaseLayer.DI.DataBrowser browser;
    /// <summary>
    /// The wrapper is built once and cached. The descriptor's delegate reads teams.Browser again
    /// when invoked, so it follows whatever object teams holds at that moment, including one set by
    /// SetOriginalSapObject.
    /// </summary>
    public CylaLia.BaseLayer.DI.DataBrowser Browser{get{if(browser==null) {browser=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(teams.Browser, this);disposables.Add(new  DisposeDecriptor(){BaseObject=browser,GetOriginSAPValueMethod=()=>teams.Browser,NameProperty="Browser"});} return browser;}}
    private CylaLia.BaseLayer.DI.UserFields userfields;
    public CylaLia.BaseLayer.DI.UserFields UserFields{get{if(userfields==null) {userfields=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(teams.UserFields, this);disposables.Add(new  DisposeDecriptor(){BaseObject=userfields,GetOriginSAPValueMethod=()=>teams.UserFields,NameProperty="UserFields"});} return userfields;}}
    public int TeamID{get{return teams.TeamID;}}
    public string TeamName{get{return teams.TeamName;} set{teams.TeamName=value;}}
    public string Description{get{return teams.Description;} set{teams.Description=value;}}
    private CylaLia.BaseLayer.DI.TeamMembers teammembers;
    public CylaLia.BaseLayer.DI.TeamMembers TeamMembers{get{if(teammembers==null) {teammembers=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TeamMembers>(teams.TeamMembers, this);disposables.Add(new  DisposeDecriptor(){BaseObject=teammembers,GetOriginSAPValueMethod=()=>teams.TeamMembers,NameProperty="TeamMembers"});} return teammembers;}}

    
        public void SaveToFile(System.String bstrFileName) { teams.SaveToFile(bstrFileName); Execute(OriginalSapObject, "SaveToFile");}
        public void SaveXML(ref System.String pbstrFileName) { teams.SaveXML(ref pbstrFileName); Execute(OriginalSapObject, "SaveXML"); }
        /// <summary>
        /// Unlike the two save methods, no Execute call follows here.
        /// </summary>
        public System.String GetAsXML() { var res = teams.GetAsXML(); return res; }
        /// <summary>
        /// The COM return code is returned unchanged. Outside a transaction, Execute runs inside
        /// the lambda, so it also falls within SingleExecutionWithoutTransaction.
        /// </summary>
        public int Add() {  int res;  if(TransactionManager.InTransaction(Token)) {res=teams.Add();Execute(OriginalSapObject, "Add");} else {res = TransactionManager.SingleExecutionWithoutTransaction(()=>{int let=teams.Add();Execute(OriginalSapObject, "Add");return let;},Token);}   return res; }
    public int Update() {  int res;  if(TransactionManager.InTransaction(Token)) {res=teams.Update();Execute(OriginalSapObject, "Update");} else {res = TransactionManager.SingleExecutionWithoutTransaction(()=>{int let=teams.Update();Execute(OriginalSapObject, "Update");return let;},Token);}   return res; }
    public int Remove() {  int res;  if(TransactionManager.InTransaction(Token)) {res=teams.Remove();Execute(OriginalSapObject, "Remove");} else {res = TransactionManager.SingleExecutionWithoutTransaction(()=>{int let=teams.Remove();Execute(OriginalSapObject, "Remove");return let;},Token);}   return res; }
    /// <summary>
    /// The key is copied to the local p0, which the lambda captures in the non-transactional
    /// branch.
    /// </summary>
    public System.Boolean GetByKey(System.Int32 lTeamID) { System.Int32 p0=lTeamID; System.Boolean res;  if(TransactionManager.InTransaction(Token)) {res=teams.GetByKey(p0);Execute(OriginalSapObject, "GetByKey");} else {res = TransactionManager.SingleExecutionWithoutTransaction(()=>{bool let=teams.GetByKey(p0);Execute(OriginalSapObject, "GetByKey");return let;},Token);}  return res; }





    
    /// <summary>
    /// Afterwards teams is null, so members that read it cannot be used.
    /// </summary>
    public override void DisposeImp() { CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);OriginalSapObject = null;  }
        public override object GetOriginalSapObject() { var res = teams; return res; }
        /// <summary>
        /// Casts to Teams, so an object of another type throws InvalidCastException. Already cached
        /// sub-wrappers are kept as they are.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) {  teams = (SAPbobsCOM.Teams)newObject;  }





}
}
