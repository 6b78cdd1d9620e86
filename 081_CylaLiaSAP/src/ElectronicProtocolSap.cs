/*
 * Wraps an SAPbobsCOM ElectronicProtocol COM object behind the BaseLayer.DI.ElectronicProtocol
 * interface. Most properties read and write the COM object directly, and enums are translated
 * between the two type families with Wrapper.ConvertEnum in both directions. Token is kept only in
 * this wrapper. The related-documents collection is wrapped lazily on first read and registered in
 * the inherited disposables list. The XML import and file export calls go to the COM object first
 * and are then passed to the inherited Execute with the method name.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using NLog;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicProtocol))]
    internal class ElectronicProtocolSap : BaseCOMBridge, BaseLayer.DI.ElectronicProtocol
    {
        private SAPbobsCOM.ElectronicProtocol electronicprotocol;
        /// <summary>
        /// Held only in this wrapper: it is never copied to or read from the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached wrapper for the COM collection; it stays null until RelatedDocuments is first
        /// read.
        /// </summary>
        private BaseLayer.DI.RelatedDocumentCollection relateddocuments;

        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns. The private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.ElectronicProtocol OriginalSapObject
        {
            get
            {
                return this.electronicprotocol;
            }
            private set
            {
                this.electronicprotocol = value;
            }
        }

        public ElectronicProtocolSap(SAPbobsCOM.ElectronicProtocol __electronicprotocol)
        {
            this.electronicprotocol = __electronicprotocol;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public BaseLayer.DI.ElectronicDocProtocolCodeEnum ProtocolCode
        {
            get
            {
                // The getter converts the COM enum to the BaseLayer enum, and the setter converts
                // the other way before assigning.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ElectronicDocProtocolCodeEnum>(this.electronicprotocol.ProtocolCode);
            }
            set
            {
                this.electronicprotocol.ProtocolCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElectronicDocProtocolCodeEnum>(value);
            }
        }

        public BaseLayer.DI.ElectronicDocGenTypeEnum GenerationType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ElectronicDocGenTypeEnum>(this.electronicprotocol.GenerationType);
            }
            set
            {
                this.electronicprotocol.GenerationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElectronicDocGenTypeEnum>(value);
            }
        }

        public int MappingID
        {
            get
            {
                return this.electronicprotocol.MappingID;
            }
            set
            {
                this.electronicprotocol.MappingID = value;
            }
        }

        /// <summary>
        /// Read-only here: there is no setter to pass a value back to the COM object.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum TestingMode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.electronicprotocol.TestingMode);
            }
        }

        public BaseLayer.DI.RelatedDocumentCollection RelatedDocuments
        {
            get
            {
                // Later reads return the same wrapper instance instead of wrapping the COM
                // collection again.
                if (this.relateddocuments == null)
                {
                    this.relateddocuments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RelatedDocumentCollection>(this.electronicprotocol.RelatedDocuments, this);
                    // Records the wrapper, a delegate that re-reads the live COM collection, and
                    // the property name in the inherited disposables list.
                    this.disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = this.relateddocuments, GetOriginSAPValueMethod = () => this.electronicprotocol.RelatedDocuments, NameProperty = "RelatedDocuments" });
                }
                return this.relateddocuments;
            }
        }

        public string Confirmation
        {
            get
            {
                return this.electronicprotocol.Confirmation;
            }
            set
            {
                this.electronicprotocol.Confirmation = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.electronicprotocol.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and is given the COM object and the method name.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file export and the XML import methods, this and GetXMLSchema return the
            // COM result without calling Execute.
            return this.electronicprotocol.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.electronicprotocol.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.electronicprotocol.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.electronicprotocol.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared. Afterward, any member
            // that touches the field throws a NullReferenceException.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.electronicprotocol;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            this.electronicprotocol = (dynamic)newObject;
        }
    }
}
