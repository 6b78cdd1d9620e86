/*
 * Adapts an SAPbobsCOM.AssetDocumentParams COM object to the BaseLayer.DI.AssetDocumentParams
 * interface by holding it in one field and forwarding property and XML calls to it. Cancellation
 * option values pass between the two enum types through Wrapper.ConvertEnum in both directions.
 * Token is kept only in this wrapper and never reaches the COM object. DisposeImp releases that
 * object and clears the field, so no member that forwards to it may be called afterwards.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocumentParams))]
    internal class AssetDocumentParamsSap : BaseCOMBridge, BaseLayer.DI.AssetDocumentParams
    {
        SAPbobsCOM.AssetDocumentParams assetdocumentparams;
        /// <summary>
        /// Hides the base member with new so callers of this type get the typed COM object, and the
        /// private setter lets DisposeImp clear it.
        /// </summary>
        public new SAPbobsCOM.AssetDocumentParams OriginalSapObject { get { return assetdocumentparams; } private set { assetdocumentparams = value; } }

        public AssetDocumentParamsSap(SAPbobsCOM.AssetDocumentParams __assetdocumentparams)
            : base()
        {
            assetdocumentparams = __assetdocumentparams;
        }

        string ion;
        public string Token
        {
            get
            {
                return ion;
            }
            set
            {
                ion = value;
            }
        }

        public int Code
        {
            get
            {
                return assetdocumentparams.Code;
            }
            set
            {
                assetdocumentparams.Code = value;
            }
        }

        public BaseLayer.DI.ClosingOptionEnum CancellationOption
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ClosingOptionEnum>(assetdocumentparams.CancellationOption);
            }
            set
            {
                assetdocumentparams.CancellationOption = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ClosingOptionEnum>(value);
            }
        }

        public DateTime CancellationDate
        {
            get
            {
                return assetdocumentparams.CancellationDate;
            }
            set
            {
                assetdocumentparams.CancellationDate = value;
            }
        }

        /// <summary>
        /// The COM call runs first, then Execute is given the same object and this method's name.
        /// FromXMLFile and FromXMLString follow the same order, while ToXMLString and GetXMLSchema
        /// return the COM result without calling Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.assetdocumentparams.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }


        public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();
        }


        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }


        public void FromXMLFile(string bstrFileName)
        {
            this.assetdocumentparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            this.assetdocumentparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            try
            {
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                return assetdocumentparams;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object that cannot convert to
        /// SAPbobsCOM.AssetDocumentParams throws here and the catch rethrows it unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                this.assetdocumentparams = ((dynamic)newObject);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
