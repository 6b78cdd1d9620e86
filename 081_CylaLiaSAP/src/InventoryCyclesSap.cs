/*
 * Wraps an SAPbobsCOM.InventoryCycles COM object behind the CylaLia.BaseLayer.DI.InventoryCycles
 * interface. Scalar properties read and write the COM object directly, and enum properties go
 * through Wrapper.ConvertEnum in both directions. Browser and UserFields are wrapped lazily, once
 * each, and registered in the inherited disposables list. GetByKey, Add, Update and Remove call
 * SAP directly when Token is already in a transaction; otherwise they run through
 * TransactionManager.SingleExecutionWithoutTransaction. After each SAP call, Execute receives the
 * object and the method name. DisposeImp, GetOriginalSapObject and SetOriginalSapObject are the
 * overrides through which the base class releases, reads and replaces the wrapped object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Connection.Transactions;
namespace CylaLia.SAP
{
    using SAPbobsCOM;
    

    

    /// <summary>
    /// The Wraps attribute ties this bridge to the SAPbobsCOM.InventoryCycles type it adapts.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCycles))]
    class InventoryCyclesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCycles
    {
        /// <summary>
        /// The wrapped COM object that every member reads and writes. Apart from Token and the two
        /// cached sub-wrappers, the bridge stores no copy of its values, so each property reflects
        /// the live COM state.
        /// </summary>
        SAPbobsCOM.InventoryCycles inventorycycles;
        /// <summary>
        /// This property returns the original SAP object
        /// </summary>
        public SAPbobsCOM.InventoryCycles OriginalSapObject
        {
            get {
                return inventorycycles;
            }
            // The setter is private so that only DisposeImp can clear the reference from inside
            // the class. SetOriginalSapObject assigns the field directly instead.
            private set { inventorycycles = value; }
        }
        public InventoryCyclesSap(SAPbobsCOM.InventoryCycles __inventorycycles)
        {
            inventorycycles = __inventorycycles;
        }


        /// <summary>
        /// Token is only stored here. It is the key that GetByKey, Add, Update and Remove pass to
        /// TransactionManager to decide whether a transaction is already open.
        /// </summary>
        string token;

        public System.String Token{
            get{ 
                return token;
            }
            set{ 
                token = value;
            }
        }

        /// <summary>
        /// Cached wrapper for the COM Browser. It stays null until the Browser getter is first
        /// read.
        /// </summary>
        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser{
            get{ 
                // The wrapper is built on first access only, so repeated reads return the same
                // instance and add only one disposal descriptor.
                if (browser == null) {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(inventorycycles.Browser, this);
                    // The descriptor's lambda captures this, not the current object. It reads
                    // inventorycycles.Browser when it is called, so it sees whatever object the
                    // field holds at that moment.
                    disposables.Add(
                        new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => inventorycycles.Browser, NameProperty = "Browser" });
                    }
                    return browser;
                }
            }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields{
            get{ 
                // Same lazy pattern as Browser: one wrapper and one descriptor per instance,
                // created on first read.
                if (userfields == null) {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(inventorycycles.UserFields, this);
                    disposables.Add(
                        new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => inventorycycles.UserFields, NameProperty = "UserFields" });
                    }
                    return userfields;
                }
            }

        /// <summary>
        /// CycleCode has only a getter, so callers can read the code but cannot assign it through
        /// this wrapper.
        /// </summary>
        public System.Int32 CycleCode{
            get{ 
                return inventorycycles.CycleCode;
            }
        }

        public System.String CycleName{
            get{ 
                return inventorycycles.CycleName;
            }
            set{ 
                inventorycycles.CycleName = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoFrequency Frequency{
            get{ 
                // The SAPbobsCOM enum is converted to the CylaLia enum of the same name on read.
                // The setter converts back the other way before assigning.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoFrequency>(inventorycycles.Frequency);
            }
            set{ 
                inventorycycles.Frequency = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoFrequency>(value);
            }
        }

        public System.Int32 Day{
            get{ 
                return inventorycycles.Day;
            }
            set{ 
                inventorycycles.Day = value;
            }
        }

        public System.DateTime Hour{
            get{ 
                return inventorycycles.Hour;
            }
            set{ 
                inventorycycles.Hour = value;
            }
        }

        public System.DateTime NextCountingDate{
            get{ 
                return inventorycycles.NextCountingDate;
            }
            set{ 
                inventorycycles.NextCountingDate = value;
            }
        }

        public System.Int32 Interval{
            get{ 
                return inventorycycles.Interval;
            }
            set{ 
                inventorycycles.Interval = value;
            }
        }

        /// <summary>
        /// Each of the seven weekday properties maps one yes/no flag of the cycle through the same
        /// two-way ConvertEnum conversion.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Sunday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Sunday);
            }
            set{ 
                inventorycycles.Sunday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Monday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Monday);
            }
            set{ 
                inventorycycles.Monday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Tuesday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Tuesday);
            }
            set{ 
                inventorycycles.Tuesday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Wednesday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Wednesday);
            }
            set{ 
                inventorycycles.Wednesday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Thursday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Thursday);
            }
            set{ 
                inventorycycles.Thursday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Friday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Friday);
            }
            set{ 
                inventorycycles.Friday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Saturday{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventorycycles.Saturday);
            }
            set{ 
                inventorycycles.Saturday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.RepeatOptionEnum RepeatOption{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RepeatOptionEnum>(inventorycycles.RepeatOption);
            }
            set{ 
                inventorycycles.RepeatOption = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RepeatOptionEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RecurrenceSequenceSpecifierEnum>(inventorycycles.RecurrenceSequenceSpecifier);
            }
            set{ 
                inventorycycles.RecurrenceSequenceSpecifier = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurrenceSequenceSpecifierEnum>(value);
            }
        }

        public System.Int32 RecurrenceDayInMonth{
            get{ 
                return inventorycycles.RecurrenceDayInMonth;
            }
            set{ 
                inventorycycles.RecurrenceDayInMonth = value;
            }
        }

        public System.Int32 RecurrenceMonth{
            get{ 
                return inventorycycles.RecurrenceMonth;
            }
            set{ 
                inventorycycles.RecurrenceMonth = value;
            }
        }

        public CylaLia.BaseLayer.DI.RecurrenceDayOfWeekEnum RecurrenceDayOfWeek{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RecurrenceDayOfWeekEnum>(inventorycycles.RecurrenceDayOfWeek);
            }
            set{ 
                inventorycycles.RecurrenceDayOfWeek = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurrenceDayOfWeekEnum>(value);
            }
        }

        /// <summary>
        /// The lower-case name endType matches the member name on the COM object, which this getter
        /// and setter use as it stands.
        /// </summary>
        public CylaLia.BaseLayer.DI.EndTypeEnum endType{
            get{ 
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EndTypeEnum>(inventorycycles.endType);
            }
            set{ 
                inventorycycles.endType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EndTypeEnum>(value);
            }
        }

        public System.Int32 MaxOccurrence{
            get{ 
                return inventorycycles.MaxOccurrence;
            }
            set{ 
                inventorycycles.MaxOccurrence = value;
            }
        }

        public System.DateTime SeriesEndDate{
            get{ 
                return inventorycycles.SeriesEndDate;
            }
            set{ 
                inventorycycles.SeriesEndDate = value;
            }
        }

        public void SaveToFile(System.String bstrFileName)
        {
            // The COM call runs first, then Execute is invoked with the method name. If SaveToFile
            // throws, Execute is not reached.
            inventorycycles.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        
        }

        public void SaveXML(ref System.String pbstrFileName)
        {
            // Because pbstrFileName is passed by ref to the COM call, any value written to it
            // there reaches this method's caller.
            inventorycycles.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        
        }

        public System.String GetAsXML()
        {
            // The XML string comes straight from the COM object and is returned without changes.
            return inventorycycles.GetAsXML();
        }

        public System.Boolean GetByKey(System.Int32 lCode)
        {
            // The key is copied into a local that both branches use. The lambda in the else branch
            // therefore captures this local rather than the parameter.
            int __lCode_1 = lCode;

            // When Token is already in a transaction, the lookup runs in place. Otherwise the same
            // steps are handed to SingleExecutionWithoutTransaction together with Token, and its
            // bool is returned.
            if (TransactionManager.InTransaction(Token))
            {
                // The result is captured before Execute runs, so the SAP return value is what
                // callers receive.
                bool __result = inventorycycles.GetByKey(__lCode_1);
                Execute(OriginalSapObject, "GetByKey");
                return __result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    bool __result = inventorycycles.GetByKey(__lCode_1);
                    Execute(OriginalSapObject, "GetByKey");
                    return __result;
                }, Token);
            }

        }

        /// <summary>
        /// Shared body for both branches of Add. It returns SAP's integer result unchanged after
        /// passing the object and "Add" to Execute.
        /// </summary>
        int ExecuteAdd(){
            int __result = inventorycycles.Add();
            Execute(OriginalSapObject, "Add");
            return __result;
        
        }
        /// <summary>
        /// Add, Update and Remove have the same shape: run the Execute* helper directly inside an
        /// existing transaction, or wrap it in SingleExecutionWithoutTransaction keyed by Token.
        /// </summary>
        public System.Int32 Add()
        {

            if (TransactionManager.InTransaction(Token))
            {
                return ExecuteAdd();

    
            }
            else
            {
                // The generic type is inferred from the lambda's int return, so the int from
                // ExecuteAdd is returned as is.
                return TransactionManager.SingleExecutionWithoutTransaction(() => (this.ExecuteAdd()), Token);
            }

        }

        /// <summary>
        /// Shared body for Update. The integer from SAP's Update is returned unchanged after
        /// Execute.
        /// </summary>
        int ExecuteUpdate(){
            int __result = inventorycycles.Update();
            Execute(OriginalSapObject, "Update");
            return __result;
        
        }
        public System.Int32 Update()
        {

            if (TransactionManager.InTransaction(Token))
            {
                return ExecuteUpdate();

    
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() => (this.ExecuteUpdate()), Token);
            }

        }

        /// <summary>
        /// Shared body for Remove. It follows the same order as ExecuteAdd and ExecuteUpdate: SAP
        /// call, then Execute, then return.
        /// </summary>
        int ExecuteRemove(){
            int __result = inventorycycles.Remove();
            Execute(OriginalSapObject, "Remove");
            return __result;
        
        }
        public System.Int32 Remove()
        {

            if (TransactionManager.InTransaction(Token))
            {
                return ExecuteRemove();

    
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() => (this.ExecuteRemove()), Token);
            }

        }

        public override void DisposeImp()
        {
 // The COM object is released and the field is then set to null through the private setter. After
 // this, property reads that touch inventorycycles will dereference null.
 CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;  
        }
        public override object GetOriginalSapObject()
        {
            // Returns the field itself, so the caller gets the same COM reference the properties
            // use.
            return inventorycycles;
        }


public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic converts at runtime. An object that cannot be converted to
            // SAPbobsCOM.InventoryCycles makes the assignment throw instead of failing at compile
            // time.
            inventorycycles = (dynamic)newObject;
        }
    }
}
