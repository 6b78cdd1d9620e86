/*
 * Wraps a SAPbobsCOM blanket agreement document row behind the CylaLia DI interface, so callers
 * work with that interface and not the COM type. Each property reads the wrapped COM object
 * directly on every access. SAP enum values are mapped to DI enums through Wrapper.ConvertEnum.
 * The XML import and export calls go straight to the COM object. DisposeImp releases the COM
 * object, after which every member that reads the field fails.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreementsDocument))]
    class BlanketAgreementsDocumentSap : BaseCOMBridge, DI.BlanketAgreementsDocument
    {
        /// <summary>
        /// The single COM instance behind every member; the constructor, DisposeImp and
        /// SetOriginalSapObject are the only places that replace it.
        /// </summary>
        private SAPbobsCOM.BlanketAgreementsDocument blanketagreementsdocument;

        /// <summary>
        /// Exposes the same field as GetOriginalSapObject, but typed; the private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.BlanketAgreementsDocument OriginalSapObject { get => (SAPbobsCOM.BlanketAgreementsDocument)blanketagreementsdocument; private set => blanketagreementsdocument = (SAPbobsCOM.BlanketAgreementsDocument)value; }
        public BlanketAgreementsDocumentSap( SAPbobsCOM.BlanketAgreementsDocument __blanketagreementsdocument)
        {
            blanketagreementsdocument = __blanketagreementsdocument;
        }
        
       private string token;
        public string Token { get => token; set => token = value; }
        public int AgreementRowNumber { get => blanketagreementsdocument.AgreementRowNumber; }
        /// <summary>
        /// The SAP enum is converted on each read, so no converted value is cached between calls.
        /// </summary>
        public DI.BlanketAgreementDocTypeEnum DocumentType { get => Wrapper.Wrapper.ConvertEnum<DI.BlanketAgreementDocTypeEnum>(blanketagreementsdocument.DocumentType); }
        public int DocumentNo { get => blanketagreementsdocument.DocumentNo; }
        public int DocumentRowNumber { get => blanketagreementsdocument.DocumentRowNumber; }
        public DateTime DocumentDate { get => blanketagreementsdocument.DocumentDate; }
        public string ItemNo { get => blanketagreementsdocument.ItemNo; }
        public string ItemDescription { get => blanketagreementsdocument.ItemDescription; }
        public double UnitPrice { get => blanketagreementsdocument.UnitPrice; }
        public double Quantity { get => blanketagreementsdocument.Quantity; }
        public string UoM { get => blanketagreementsdocument.UoM; }
        public DI.BoStatus RowStatus { get => Wrapper.Wrapper.ConvertEnum<DI.BoStatus>(blanketagreementsdocument.RowStatus); }
        public double Discount { get => blanketagreementsdocument.Discount; }
        public string UoMCode { get => blanketagreementsdocument.UoMCode; }
        public double UnitsOfMeasurement { get => blanketagreementsdocument.UnitsOfMeasurement; }
        public DI.BADocumentStatus DocStatus { get => Wrapper.Wrapper.ConvertEnum<DI.BADocumentStatus>(blanketagreementsdocument.DocStatus); }


        /// <summary>
        /// The SAP call runs first, and then Execute is passed the same object and method name.
        /// </summary>
        public void ToXMLFile( string bstrFileName)
        {
            blanketagreementsdocument.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }    
        /// <summary>
        /// Unlike the file and import methods, this returns the COM result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return blanketagreementsdocument.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return blanketagreementsdocument.GetXMLSchema();
        }
        public void FromXMLFile( string bstrFileName)
        {
            blanketagreementsdocument.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }    
        public void FromXMLString( string bstrXML)
        {
            blanketagreementsdocument.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }
        /// <summary>
        /// The object is released before the field is cleared, because after nulling there is
        /// nothing left to release.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return blanketagreementsdocument;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of the wrong type
            // fails here instead of at compile time.
            blanketagreementsdocument = (dynamic)newObject;  
        }
    }
}
