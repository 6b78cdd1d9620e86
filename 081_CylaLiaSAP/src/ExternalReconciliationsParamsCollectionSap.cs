/*
 * Wraps one SAPbobsCOM ExternalReconciliationsParamsCollection COM object and forwards each call
 * to it. Item and Add wrap the COM element they return through Wrapper.GetWrapper, record a
 * dispose descriptor for it, and then pass the collection and method name to Execute. DisposeImp
 * releases the COM object and clears the field, so every later member that reads it fails. Token
 * is kept only in this wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExternalReconciliationsParamsCollection))]
    class ExternalReconciliationsParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ExternalReconciliationsParamsCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Private member variables

        /// <summary>
        /// This is the single COM reference shared by every member. It becomes null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.ExternalReconciliationsParamsCollection externalreconciliationsparamscollection;
        /// <summary>
        /// The value is held locally and is never passed to the COM object.
        /// </summary>
        private string token;

        #endregion

        #region Wrapper Methods

        public SAPbobsCOM.ExternalReconciliationsParamsCollection OriginalSapObject
        {
            get
            {
                return externalreconciliationsparamscollection;
            }
            [Log("detailed")]
            private set
            {
                // The setter is private. DisposeImp uses it to clear the reference after the
                // release.
                externalreconciliationsparamscollection = (SAPbobsCOM.ExternalReconciliationsParamsCollection)value;
            }
        }

        [Log("detailed")]
        public ExternalReconciliationsParamsCollectionSap(SAPbobsCOM.ExternalReconciliationsParamsCollection __externalreconciliationsparamscollection)
        {
            externalreconciliationsparamscollection = __externalreconciliationsparamscollection;
        }

        #endregion
        #region ExternalReconciliationsParamsCollection Members

        #region Property methods
        public string Token
        {
            get
            {
                return token;
            }
            [Log("detailed")]
            set
            {
                token = value;
            }
        }
        #endregion

        #region Public property methods

        public int Count
        {
            get
            {
                // The COM count is cast to int, so callers get a plain integer.
                return (int)externalreconciliationsparamscollection.Count;
            }
        }
        #endregion

        #region Public methods with Error Handling

        [Log("detailed")]
        public ExternalReconciliationParams Item(object vtIndex)
        {
            // The raw COM element is wrapped with this collection as its parent, so callers never
            // hold the SAPbobsCOM object directly.
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExternalReconciliationParams>(externalreconciliationsparamscollection.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex and calls Item again when it is invoked. It
            // therefore returns the element at that index at the time it runs.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => externalreconciliationsparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        [Log("detailed")]
        public ExternalReconciliationParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExternalReconciliationParams>(externalreconciliationsparamscollection.Add(), this);
            // This lambda calls Add on the COM collection each time it is invoked; it does not
            // return the element already created.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => externalreconciliationsparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        #endregion
        #region Other public methods
        [Log("detailed")]
        public void ToXMLFile(string bstrFileName)
        {
            externalreconciliationsparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log("detailed")]
        public string ToXMLString()
        {
            return (string)externalreconciliationsparamscollection.ToXMLString();
        }
        [Log("detailed")]
        public string GetXMLSchema()
        {
            return (string)externalreconciliationsparamscollection.GetXMLSchema();
        }
        #endregion
        #endregion
        #region BaseObject IDisposable

        /// <summary>
        /// The COM object is released before the field is nulled. A call such as Count made
        /// afterwards throws NullReferenceException.
        /// </summary>
        [Log("detailed")]
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return (object)OriginalSapObject;
        }

        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment is checked only at run time, so an object of the wrong type
            // fails here, not at compile time.
            externalreconciliationsparamscollection = (dynamic)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration isn't supported, so a foreach over this wrapper throws. Use Count and Item
        /// to walk the elements.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }

}
