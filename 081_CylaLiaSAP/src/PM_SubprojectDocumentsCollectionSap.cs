/*
 * Wraps an SAPbobsCOM PM_SubprojectDocumentsCollection behind the CylaLia DI interface, holding
 * the COM object in one field that every member reads. Item and Add wrap the COM parameter object
 * they get back, with this collection as its parent, record a dispose descriptor for it in
 * disposables, and then report the call by name through Execute. The XML members forward to the
 * COM object directly, and DisposeImp releases it.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using PostSharp.Patterns.Diagnostics;
    using System;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.PM_SubprojectDocumentsCollection))]
    internal class PM_SubprojectDocumentsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_SubprojectDocumentsCollection
    {
        private SAPbobsCOM.PM_SubprojectDocumentsCollection pm_subprojectdocumentscollection;
        public SAPbobsCOM.PM_SubprojectDocumentsCollection OriginalSapObject 
        {
            get
            {
                return pm_subprojectdocumentscollection;
            }
            private set
            {
                pm_subprojectdocumentscollection=value ;
            }
        }
        public PM_SubprojectDocumentsCollectionSap(SAPbobsCOM.PM_SubprojectDocumentsCollection __pm_subprojectdocumentscollection)
        {
            pm_subprojectdocumentscollection = __pm_subprojectdocumentscollection;
        }
        #region Properties
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// Read live from the COM collection on each access, so it reflects Add calls; after
        /// DisposeImp nulls the field it throws NullReferenceException.
        /// </summary>
        public int Count
        {
            get
            {
                return pm_subprojectdocumentscollection.Count;
            }
        }
        #endregion
        #region Methods
        public CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams Item(object vtIndex)
        {
            // vtIndex is handed to the COM Item call unchanged, so the COM object decides which
            // index or key forms it accepts.
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_SubprojectDocumentParams>(pm_subprojectdocumentscollection.Item(vtIndex), this);
            // A new descriptor is added on every call, so asking twice for the same index leaves
            // two entries in disposables.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return pm_subprojectdocumentscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Runs after the wrapper and descriptor exist, so Execute sees the call only once its
            // result is registered.
            Execute(OriginalSapObject, "Item");
            return result;
        }
        public CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams Add()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_SubprojectDocumentParams>(pm_subprojectdocumentscollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return pm_subprojectdocumentscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }
        public void ToXMLFile(string bstrFileName)
        {
            pm_subprojectdocumentscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
            var result = pm_subprojectdocumentscollection.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            var result = pm_subprojectdocumentscollection.GetXMLSchema();
            return result;
        }
        #endregion
        #region MyRegion
        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled; later calls on this
            // wrapper then fail on the null field.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        } 
        #endregion
        #region ICSDK_BASE
        public override object GetOriginalSapObject()
        {
            var result = pm_subprojectdocumentscollection;
            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of another type fails here with a
            // RuntimeBinderException.
            pm_subprojectdocumentscollection = (dynamic)newObject;
        }
        #endregion
        

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; callers loop over Count with Item instead.
            throw new System.NotSupportedException();
        }
    }

}
