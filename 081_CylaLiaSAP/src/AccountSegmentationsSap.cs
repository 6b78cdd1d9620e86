/*
 * Wraps an SAP COM account-segmentation object behind the CylaLia.BaseLayer.DI interface. Scalar
 * properties pass straight through to the COM object, and enum values are converted in both
 * directions. Child objects are wrapped on first access and registered in disposables. Each data
 * operation first asks TransactionManager, using Token, whether a transaction is open. If one is,
 * it calls SAP directly; if not, it runs inside SingleExecutionWithoutTransaction. Most SAP calls
 * are followed by Execute with the COM object and the method name.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type this class stands for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccountSegmentations))]
    class AccountSegmentationsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AccountSegmentations
    {
        /// <summary>
        /// The one COM object every member reads and writes. SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.AccountSegmentations accountsegmentations;
        public SAPbobsCOM.AccountSegmentations OriginalSapObject { get { return accountsegmentations; } private set { accountsegmentations = value; }}
        [Log]
        public AccountSegmentationsSap(SAPbobsCOM.AccountSegmentations __accountsegmentations) { accountsegmentations = __accountsegmentations; }
        [Log]
        public string Token { get { return htu; } set { htu = value; } }
        [Log]
        public CylaLia.BaseLayer.DI.DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper(accountsegmentations.Browser,this); disposables.Add(new DisposeDecriptor() {BaseObject=browser,GetOriginSAPValueMethod=()=> accountsegmentations.Browser,NameProperty="Browser"}); } return browser; } }
        private string htu;
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        [Log]
        public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper(accountsegmentations.UserFields,this); disposables.Add(new DisposeDecriptor(){BaseObject=userfields, GetOriginSAPValueMethod=()=> accountsegmentations.UserFields,NameProperty="UserFields"}); }  return userfields; } }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        [Log]
        public int Numerator { get { return accountsegmentations.Numerator; } }
        [Log]
        public string Name { get { return accountsegmentations.Name; } set { accountsegmentations.Name = value; } }
        [Log]
        public int Size { get { return accountsegmentations.Size; } set { accountsegmentations.Size = value; } }
        [Log]
        public CylaLia.BaseLayer.DI.AccountSegmentationTypeEnum Type { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AccountSegmentationTypeEnum>(accountsegmentations.Type); } set { accountsegmentations.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AccountSegmentationTypeEnum>(value); } }
        [Log]
        public CylaLia.BaseLayer.DI.AcctSegmnt_Categories Categories { get { if (categories == null) { categories = Wrapper.Wrapper.GetWrapper(accountsegmentations.Categories,this); disposables.Add(new DisposeDecriptor(){BaseObject=categories, GetOriginSAPValueMethod=()=> accountsegmentations.Categories,NameProperty="Categories"}); } return categories; } }
        private CylaLia.BaseLayer.DI.AcctSegmnt_Categories categories;
        [Log]
        public void SaveToFile(string bstrFileName) { accountsegmentations.SaveToFile(bstrFileName); Execute(OriginalSapObject, "SaveToFile"); }
        [Log]
        public void SaveXML(ref string pbstrFileName) { accountsegmentations.SaveXML(ref pbstrFileName); Execute(OriginalSapObject, "SaveXML"); }
        [Log]
        public string GetAsXML() { var retValue= accountsegmentations.GetAsXML(); return retValue; }
        [Log]
        public bool GetByKey(int lAbsID) { if (TransactionManager.InTransaction(Token)) { var ret= accountsegmentations.GetByKey(lAbsID); Execute(OriginalSapObject, "GetByKey"); return ret; } return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret= accountsegmentations.GetByKey(lAbsID); Execute(OriginalSapObject, "GetByKey"); return ret; },Token); }
        [Log]
        public int Add() { if (TransactionManager.InTransaction(Token)) { var ret= accountsegmentations.Add(); Execute(OriginalSapObject, "Add"); return ret; } return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret= accountsegmentations.Add(); Execute(OriginalSapObject, "Add"); return ret; },Token); }
        [Log]
        public int Update() { if (TransactionManager.InTransaction(Token)) { var ret= accountsegmentations.Update(); Execute(OriginalSapObject, "Update"); return ret; } return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret= accountsegmentations.Update(); Execute(OriginalSapObject, "Update"); return ret; },Token); }
        [Log]
        public int Remove() { if (TransactionManager.InTransaction(Token)) { var ret= accountsegmentations.Remove(); Execute(OriginalSapObject, "Remove"); return ret; } return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret= accountsegmentations.Remove(); Execute(OriginalSapObject, "Remove"); return ret; },Token); }
        [Log]
        public override void DisposeImp() { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        [Log]
        public override object GetOriginalSapObject() { return accountsegmentations; }
        [Log]
        public override void SetOriginalSapObject(object newObject) { this.accountsegmentations = (dynamic)newObject; }
    }
}
