/*
 * Adapts an SAP Business One DI API inventory counting COM object to the base-layer
 * InventoryCounting interface by forwarding each property and method to one held object. Scalar
 * properties read and write that object directly. Enum properties pass through Wrapper.ConvertEnum
 * in both directions. Child collections are wrapped on first access, cached in private fields and
 * registered in the inherited disposables list. The held object can be swapped through
 * SetOriginalSapObject and is released by DisposeImp, after which the forwarding members have no
 * object to reach.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM.InventoryCounting type it forwards to.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCounting))]
    internal class InventoryCountingSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCounting, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Exposes the same field every member forwards to; the private setter lets DisposeImp
        /// clear it.
        /// </summary>
        public SAPbobsCOM.InventoryCounting OriginalSapObject { get { return inventorycounting; } private set { inventorycounting = value; } }

        private SAPbobsCOM.InventoryCounting inventorycounting;
        /// <summary>
        /// Stored only; nothing in this class reads it or passes it to the SAP object.
        /// </summary>
        private string token;
        /// <summary>
        /// Keeps the argument as given with no null check, so a null object only shows up as a
        /// NullReferenceException on the first forwarded member.
        /// </summary>
        public InventoryCountingSap(SAPbobsCOM.InventoryCounting __inventorycounting)
        {
            inventorycounting = __inventorycounting;
        }
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// This wrapper has no setter here, and none for DocumentNumber, DocumentStatus,
        /// DocObjectCodeEx, FinancialPeriod or PeriodIndicator, so callers can only read those
        /// values.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventorycounting.DocumentEntry; }
        }
        public int DocumentNumber
        {
            get { return inventorycounting.DocumentNumber; }
        }
        public int Series
        {
            get { return inventorycounting.Series; }
            set
            {
                inventorycounting.Series = value;
            }
        }
        public System.DateTime CountDate
        {
            get { return inventorycounting.CountDate; }
            set
            {
                inventorycounting.CountDate = value;
            }
        }
        public System.DateTime CountTime
        {
            get { return inventorycounting.CountTime; }
            set
            {
                inventorycounting.CountTime = value;
            }
        }
        /// <summary>
        /// On get, ConvertEnum maps the SAP value to the base-layer enum, and on set it maps it
        /// back, so callers never handle SAPbobsCOM enum types.
        /// </summary>
        public CylaLia.BaseLayer.DI.CounterTypeEnum SingleCounterType
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(inventorycounting.SingleCounterType); }
            set
            {
                inventorycounting.SingleCounterType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value);
            }
        }
        public int SingleCounterID
        {
            get { return inventorycounting.SingleCounterID; }
            set
            {
                inventorycounting.SingleCounterID = value;
            }
        }
        public CylaLia.BaseLayer.DI.CountingDocumentStatusEnum DocumentStatus
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CountingDocumentStatusEnum>(inventorycounting.DocumentStatus); }
        }
        public string Remarks
        {
            get { return inventorycounting.Remarks; }
            set
            {
                inventorycounting.Remarks = value;
            }
        }
        public string Reference2
        {
            get { return inventorycounting.Reference2; }
            set
            {
                inventorycounting.Reference2 = value;
            }
        }
        public int BranchID
        {
            get { return inventorycounting.BranchID; }
            set
            {
                inventorycounting.BranchID = value;
            }
        }
        public string DocObjectCodeEx
        {
            get { return inventorycounting.DocObjectCodeEx; }
        }
        /// <summary>
        /// The first read wraps the SAP lines collection with this object as parent, caches it, and
        /// records a descriptor whose lambda rereads inventorycounting.InventoryCountingLines from
        /// the current field, so it follows a swap made by SetOriginalSapObject. Later reads return
        /// the cached wrapper. UserFields, TeamCounters and IndividualCounters repeat this pattern.
        /// </summary>
        public CylaLia.BaseLayer.DI.InventoryCountingLines InventoryCountingLines
        {
            get
            {
                if (inventorycountinglines == null)
                { inventorycountinglines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLines>(inventorycounting.InventoryCountingLines, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = inventorycountinglines, GetOriginSAPValueMethod = () => inventorycounting.InventoryCountingLines, NameProperty = "InventoryCountingLines" }); }
                return inventorycountinglines;
            }
        }
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventorycounting.UserFields, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => inventorycounting.UserFields, NameProperty = "UserFields" }); }
                return userfields;
            }
        }
        public int FinancialPeriod
        {
            get { return inventorycounting.FinancialPeriod; }
        }
        public string PeriodIndicator
        {
            get { return inventorycounting.PeriodIndicator; }
        }
        public CylaLia.BaseLayer.DI.CountingTypeEnum CountingType
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CountingTypeEnum>(inventorycounting.CountingType); }
            set
            {
                inventorycounting.CountingType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CountingTypeEnum>(value);
            }
        }
        public CylaLia.BaseLayer.DI.TeamCounters TeamCounters
        {
            get
            {
                if (teamcounters == null)
                { teamcounters = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TeamCounters>(inventorycounting.TeamCounters, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = teamcounters, GetOriginSAPValueMethod = () => inventorycounting.TeamCounters, NameProperty = "TeamCounters" }); }
                return teamcounters;
            }
        }
        public CylaLia.BaseLayer.DI.IndividualCounters IndividualCounters
        {
            get
            {
                if (individualcounters == null)
                { individualcounters = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IndividualCounters>(inventorycounting.IndividualCounters, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = individualcounters, GetOriginSAPValueMethod = () => inventorycounting.IndividualCounters, NameProperty = "IndividualCounters" }); }
                return individualcounters;
            }
        }
        public int AttachmentEntry
        {
            get { return inventorycounting.AttachmentEntry; }
            set
            {
                inventorycounting.AttachmentEntry = value;
            }
        }
        /// <summary>
        /// The SAP call runs first, then Execute receives the SAP object and the method name; if
        /// the SAP call throws, Execute is skipped.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            inventorycounting.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Returns the SAP result directly with no Execute call, as GetXMLSchema does.
        /// </summary>
        public string ToXMLString()
        {
            return inventorycounting.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventorycounting.GetXMLSchema();
        }
        /// <summary>
        /// Loads the file into the existing SAP object before Execute is called with the
        /// "FromXMLFile" name.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            inventorycounting.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        /// <summary>
        /// Same order as FromXMLFile: the string is loaded first, then Execute runs under
        /// "FromXMLString".
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            inventorycounting.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Cached child wrappers stay null until the matching property is first read, and are then
        /// reused for the life of this object.
        /// </summary>
        private CylaLia.BaseLayer.DI.InventoryCountingLines inventorycountinglines = null;
        private CylaLia.BaseLayer.DI.Fields userfields = null;
        private CylaLia.BaseLayer.DI.TeamCounters teamcounters = null;
        private CylaLia.BaseLayer.DI.IndividualCounters individualcounters = null;
        /// <summary>
        /// Releases the COM object through Common.Memory.ReleaseCOMObject and nulls the field, so
        /// any later forwarding getter or setter throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the raw COM object as object, which gives base-class code access without the
        /// typed property.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return inventorycounting;
        }
        /// <summary>
        /// The dynamic cast defers the type check to run time when the field is assigned. Cached
        /// child wrappers are left as they are, and only the descriptor lambdas read the new
        /// object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            inventorycounting = (dynamic)newObject;
        }
    }
}
