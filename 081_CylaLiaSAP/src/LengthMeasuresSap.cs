/*
 * Wraps an SAP Business One COM LengthMeasures object behind the LengthMeasures interface.
 * Properties pass straight through to the COM object. GetByKey, Add, Update and Remove call the
 * COM method and then Execute, either directly when Token is in a transaction or as a lambda
 * handed to TransactionManager.SingleExecutionWithoutTransaction. Browser and UserFields are
 * wrapped on first use and registered in disposables.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;

    [Wraps(WrapperType = typeof(SAPbobsCOM.LengthMeasures))]
    internal class LengthMeasuresSap : BaseCOMBridge, LengthMeasures
    {
        /// <summary>
        /// Backing field for OriginalSapObject. DisposeImp sets it to null, so any member used
        /// after disposal throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.LengthMeasures lengthmeasures;
        /// <summary>
        /// Backing field for Token, the key TransactionManager uses to pick the transactional or
        /// non-transactional path.
        /// </summary>
        String nzk;
        /// <summary>
        /// Cached wrapper that stays null until Browser is first read; UserFields below works the
        /// same way.
        /// </summary>
        DataBrowser browser;
        UserFields userfields;

        public SAPbobsCOM.LengthMeasures OriginalSapObject { get { return lengthmeasures; } private set { lengthmeasures = value; } }

        public LengthMeasuresSap(SAPbobsCOM.LengthMeasures __lengthmeasures)
        {
            lengthmeasures=__lengthmeasures;
        }

        public String Token { get { return nzk; } set { nzk = value; } }
        /// <summary>
        /// On the first read this wraps the COM Browser with this object as parent and adds a
        /// DisposeDecriptor whose lambda re-reads lengthmeasures.Browser. Later reads return the
        /// cached wrapper, even after SetOriginalSapObject swaps the COM object.
        /// </summary>
        public DataBrowser Browser { get { if (browser == null) { browser = (DataBrowser)CylaLia.SAP.Wrapper.Wrapper.GetWrapper(lengthmeasures.Browser, this); disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => lengthmeasures.Browser, NameProperty = "Browser" }); } return browser; } }
        public UserFields UserFields { get { if (userfields == null) { userfields = (UserFields)CylaLia.SAP.Wrapper.Wrapper.GetWrapper(lengthmeasures.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => lengthmeasures.UserFields, NameProperty = "UserFields" }); } return userfields; } }

        public Int32 UnitCode { get {  return lengthmeasures.UnitCode; } }
        public String UnitDisplay { get {  return lengthmeasures.UnitDisplay; } set {  lengthmeasures.UnitDisplay = value; } }
        public String UnitName { get {  return lengthmeasures.UnitName; } set {  lengthmeasures.UnitName = value; } }
        public String UnitCodeforQuantityDisplay { get {  return lengthmeasures.UnitCodeforQuantityDisplay; } set {  lengthmeasures.UnitCodeforQuantityDisplay = value; } }
        public Double UnitLengthinmm { get {  return lengthmeasures.UnitLengthinmm; } set {  lengthmeasures.UnitLengthinmm = value; } }

        public void SaveToFile([System.Runtime.InteropServices.ComAliasName("SAPbobsCOM.BoString")]System.String bstrFileName)
        {
			lengthmeasures.SaveToFile(bstrFileName);
                // Execute runs only after the COM save has returned. SaveToFile never consults the
                // transaction state, unlike the data-changing methods.
                Execute(OriginalSapObject , "SaveToFile");

        }

        public void SaveXML(ref System.String pbstrFileName)
        {
			lengthmeasures.SaveXML(ref pbstrFileName);
                Execute(OriginalSapObject , "SaveXML");

        }

        public System.String GetAsXML()
        {
            // Returns the COM result directly and does not call Execute.
            return lengthmeasures.GetAsXML();
        }

        public System.Boolean GetByKey(System.Int32 lUnitCode)
        {
            // Local copy of the key that the lambda below captures.
            int __lUnitCode=lUnitCode;
            // Inside an open transaction for Token, the COM call and Execute run inline.
            if (TransactionManager.InTransaction(Token))
            {
                bool __ret_value = lengthmeasures.GetByKey(__lUnitCode);
                Execute(OriginalSapObject, "GetByKey");
                return __ret_value;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() => { var __ret_value = lengthmeasures.GetByKey(__lUnitCode); 
                        Execute(OriginalSapObject, "GetByKey"); return __ret_value; }, Token);
        }

        public int Add()
        {

            if (TransactionManager.InTransaction(Token))
            {
                // The COM method returns an Int32 status code, and Update and Remove return theirs
                // the same way.
                Int32 __ret_value = lengthmeasures.Add();
                Execute(OriginalSapObject, "Add");
                return __ret_value;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() => { var __ret_value = lengthmeasures.Add(); 
			Execute(OriginalSapObject, "Add");return __ret_value; }, Token);
        }

        public int Update()
        {

            if (TransactionManager.InTransaction(Token))
            {
                Int32 __ret_value = lengthmeasures.Update();
                Execute(OriginalSapObject, "Update");
                return __ret_value;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() => { var __ret_value = lengthmeasures.Update(); 
			Execute(OriginalSapObject, "Update");return __ret_value; }, Token);
        }

        public int Remove()
        {

            if (TransactionManager.InTransaction(Token))
            {
                Int32 __ret_value = lengthmeasures.Remove();
                Execute(OriginalSapObject, "Remove");
                return __ret_value;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() => { var __ret_value = lengthmeasures.Remove(); 
			Execute(OriginalSapObject, "Remove");return __ret_value; }, Token);
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then drops the reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return lengthmeasures;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A newObject that is not a LengthMeasures throws InvalidCastException.
            lengthmeasures = (SAPbobsCOM.LengthMeasures)newObject; 
        }

    }
}
