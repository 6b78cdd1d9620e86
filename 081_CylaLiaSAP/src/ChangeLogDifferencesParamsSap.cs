/*
 * Wraps a SAPbobsCOM ChangeLogDifferencesParams COM object behind the CylaLia DI interface and
 * forwards Count, Item, Add and the XML calls to the held object. Item and Add wrap each returned
 * element through Wrapper.GetWrapper with this as its parent, and record a descriptor in
 * disposables whose lambda can fetch the SAP value again. Execute is then called with the member
 * name. DisposeImp releases the held COM object, and SetOriginalSapObject can swap it for another.
 */
#pragma warning disable 1591

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;
    using PostSharp.Patterns.Diagnostics;
    #region Class
    [Log]
    [Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.ChangeLogDifferencesParams))]
    internal class ChangeLogDifferencesParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChangeLogDifferencesParams
    {
        #region Declaration
        private SAPbobsCOM.ChangeLogDifferencesParams changelogdifferencesparams;
        /// <summary>
        /// Backing store for Token; it starts null, and no code here passes it to the COM object.
        /// </summary>
        private string kez;
        #endregion
        #region Properties

        public SAPbobsCOM.ChangeLogDifferencesParams OriginalSapObject
        {
            get { return changelogdifferencesparams; }
            private set { changelogdifferencesparams = value; }
        }


        #endregion
        #region Class methods

        public ChangeLogDifferencesParamsSap(SAPbobsCOM.ChangeLogDifferencesParams __changelogdifferencesparams)
        {
            this.changelogdifferencesparams = __changelogdifferencesparams;
        }


        #endregion
        #region ChangeLogDifferencesParams Members

        public string Token
        {
            get { return this.kez; }
            set { this.kez = value; }
        }

        public int Count
        {
            get { return changelogdifferencesparams.Count; }
        }

        public CylaLia.BaseLayer.DI.ChangeLogDifferenceParams Item(object vtIndex)
        {
            dynamic result = Wrapper.Wrapper.GetWrapper(this.changelogdifferencesparams.Item(vtIndex), this);

            // The lambda captures vtIndex and repeats the Item call, so the descriptor can fetch
            // the element anew from the collection under the same index.
            disposables.Add(new DisposeDecriptor()
                                {BaseObject = result, GetOriginSAPValueMethod = () => this.changelogdifferencesparams.Item(vtIndex), NameMethod = "Item"});
            
            Execute(OriginalSapObject, "Item");
            

            return result;
        }

        public CylaLia.BaseLayer.DI.ChangeLogDifferenceParams Add()
        {
            dynamic result = Wrapper.Wrapper.GetWrapper(this.changelogdifferencesparams.Add(), this);

            disposables.Add(new DisposeDecriptor()
                                {BaseObject = result, GetOriginSAPValueMethod = () => this.changelogdifferencesparams.Add(), NameMethod = "Add"});

            Execute(OriginalSapObject, "Add");
                             

            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            changelogdifferencesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return changelogdifferencesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return changelogdifferencesparams.GetXMLSchema();
        }

        #endregion

        #region BaseBridge Members

        public override void DisposeImp()
        {
            // The field is nulled after release, so GetOriginalSapObject returns null from then
            // on, and members that dereference the field would throw.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return changelogdifferencesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other object type, while null is
            // accepted and stored.
            changelogdifferencesparams = (SAPbobsCOM.ChangeLogDifferencesParams)newObject;
        }


        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered, so callers loop over Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
    #endregion
}

#pragma warning restore 1591
