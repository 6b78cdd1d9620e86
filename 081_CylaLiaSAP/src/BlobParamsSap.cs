/*
 * Wraps a COM BlobParams object behind the BlobParams interface. Table, Field, FileName and the
 * XML import and export calls pass straight through to the wrapped object. The key-segments
 * collection is wrapped on demand and recorded in the inherited disposables list. The base class
 * reaches the raw COM object through GetOriginalSapObject and SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlobParams))]
    class BlobParamsSap : BaseCOMBridge, BlobParams
    {
        private SAPbobsCOM.BlobParams blobparams;
        public SAPbobsCOM.BlobParams OriginalSapObject { get => blobparams; private set => blobparams = value; }

        /// <summary>
        /// Token lives only in this wrapper and is never copied to the wrapped COM object, unlike
        /// Table, Field and FileName.
        /// </summary>
        private string token;
        private CylaLia.BaseLayer.DI.BlobTableKeySegments blobtablekeysegments;

        public BlobParamsSap(SAPbobsCOM.BlobParams __blobparams)
        {
            this.blobparams = __blobparams;
        }
        #region Properties
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public CylaLia.BaseLayer.DI.BlobTableKeySegments BlobTableKeySegments
        {
            get
            {
                // The child wrapper is created on first read and cached, so every later read
                // returns the same instance.
                if (blobtablekeysegments == null)
                {
                    blobtablekeysegments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlobTableKeySegments>(blobparams.BlobTableKeySegments, this);
                    // The descriptor pairs the child wrapper with a delegate that re-reads the
                    // live COM property and names that property, for handling through the
                    // inherited disposables list.
                    disposables.Add(new DisposeDecriptor() { BaseObject = blobtablekeysegments, GetOriginSAPValueMethod = () => blobparams.BlobTableKeySegments, NameProperty = "BlobTableKeySegments" });
                }
                return blobtablekeysegments;
            }
        }
        public string Table
        {
            get
            {
                return blobparams.Table;
            }

            set
            {
                blobparams.Table = value;
            }
        }
        public string Field
        {
            get
            {
                return blobparams.Field;
            }

            set
            {
                blobparams.Field = value;
            }
        }
        public string FileName
        {
            get
            {
                return blobparams.FileName;
            }

            set
            {
                blobparams.FileName = value;
            }
        }
        #endregion

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            blobparams.ToXMLFile(bstrFileName);
            // Once the COM call returns, Execute gets the raw object and this method's name, while
            // ToXMLString and GetXMLSchema skip that step.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return blobparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return blobparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            blobparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            blobparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }
        #endregion

        #region BaseCOMBridge
        override public void DisposeImp()
        {
            // The field is nulled after release, so this wrapper must not be used once DisposeImp
            // has run.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        override public object GetOriginalSapObject()
        {
            return blobparams;
        }

        override public void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not a BlobParams.
            blobparams = (SAPbobsCOM.BlobParams)newObject;
        }
        #endregion
    }
}
