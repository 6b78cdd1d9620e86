/*
 * Wraps a SAPbobsCOM ActivityRecipientListParamsCollection COM object behind the CylaLia DI
 * interface, forwarding each call to the raw collection. Item and Add wrap the returned COM
 * element through Wrapper.GetWrapper with this collection as parent. Each such element is recorded
 * in disposables with a lambda that can fetch the raw value again. DisposeImp releases the COM
 * object, and SetOriginalSapObject can swap it for another one.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using CylaLia.SAP.BaseCom;

using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityRecipientListParamsCollection))]
    internal class ActivityRecipientListParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityRecipientListParamsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Original SAP object

        /// <summary>
        /// Raw COM collection that every member reads; it is null after DisposeImp, so any later
        /// call through it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ActivityRecipientListParamsCollection activityrecipientlistparamscollection;

        public SAPbobsCOM.ActivityRecipientListParamsCollection OriginalSapObject
        {
            get { return activityrecipientlistparamscollection; }
            private set { activityrecipientlistparamscollection = value; }
        }

        #endregion Original SAP object

        #region Constructor
        public ActivityRecipientListParamsCollectionSap(SAPbobsCOM.ActivityRecipientListParamsCollection __activityrecipientlistparamscollection)
        {
            activityrecipientlistparamscollection = __activityrecipientlistparamscollection;
        }

        #endregion

        #region Wrapper properties

        private string _token;

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        #endregion Wrapper properties

        #region Wrapper methods
        public int Count
        {
            get { return activityrecipientlistparamscollection.Count; }
        }

        /// <summary>
        /// vtIndex is passed unchanged to the COM Item call, so whatever index form that call
        /// accepts applies here too.
        /// </summary>
        public CylaLia.BaseLayer.DI.ActivityRecipientListParams Item(object vtIndex)
        {
            dynamic wObj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientListParams>(activityrecipientlistparamscollection.Item(vtIndex), this);
            // The lambda calls Item again with the same captured vtIndex, so the raw element can
            // be fetched afresh from the current collection.
            disposables.Add(new DisposeDecriptor() { BaseObject = wObj, GetOriginSAPValueMethod = () => { return activityrecipientlistparamscollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wObj;
        }

        public CylaLia.BaseLayer.DI.ActivityRecipientListParams Add()
        {
            // The new raw element is wrapped right away, so callers only see the CylaLia interface
            // type.
            dynamic activityrecipientlistparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientListParams>(activityrecipientlistparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = activityrecipientlistparams, GetOriginSAPValueMethod = () => { return activityrecipientlistparamscollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return activityrecipientlistparams;
        }

        public void ToXMLFile(string bstrFileName)
        {
            activityrecipientlistparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, no Execute call follows here or in GetXMLSchema.
            string ret = activityrecipientlistparamscollection.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            string ret = activityrecipientlistparamscollection.GetXMLSchema();
            return ret;
        }

        #endregion Wrapper methods

        #region Memory Management

        public override void DisposeImp()
        {
            // The release comes before clearing the property, since clearing it first would leave
            // nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion Memory Management

        #region Wrapper Methods

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at runtime, so an object that is not this COM type
            // fails here rather than at compile time.
            activityrecipientlistparamscollection = (SAPbobsCOM.ActivityRecipientListParamsCollection)(dynamic)newObject;
        }

        #endregion Wrapper Methods

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
