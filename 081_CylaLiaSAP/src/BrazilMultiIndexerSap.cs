/*
 * Wraps a SAPbobsCOM.BrazilMultiIndexer COM object behind the BrazilMultiIndexer interface and
 * forwards each property and method to the single wrapped instance held in one field. Enum values
 * cross the boundary through Wrapper.ConvertEnum in both directions. ToXMLFile, FromXMLFile and
 * FromXMLString call Execute on the same object after the COM call. DisposeImp releases the COM
 * reference, so the wrapper must not be used afterwards.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilMultiIndexer))]
    [Log(AttributePriority = 1)]
    class BrazilMultiIndexerSap : BaseCOMBridge, BrazilMultiIndexer
    {
        #region Fields  
        private SAPbobsCOM.BrazilMultiIndexer brazilmultiindexer;
        /// <summary>
        /// Token is stored only in this wrapper and is not passed to the COM object.
        /// </summary>
        private string token;
        #endregion
        #region Properties 
        public SAPbobsCOM.BrazilMultiIndexer OriginalSapObject { get => brazilmultiindexer; private set => brazilmultiindexer = value; }
        #endregion
        #region Constructors
        public BrazilMultiIndexerSap(SAPbobsCOM.BrazilMultiIndexer __brazilmultiindexer)
        {

            brazilmultiindexer = __brazilmultiindexer;
        }
        #endregion
        #region Methods 
        public string Token { get=> token; set => token = value; }

        public int ID
        {
            // ID has no setter here, so callers can read it but never assign it.
            get => brazilmultiindexer.ID;
          
        }

        public BrazilMultiIndexerTypes IndexerType
        {
            // Getter and setter both go through ConvertEnum, mapping between the wrapper's enum
            // and the SAP enum, so callers of this property do not handle SAPbobsCOM types.
            get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BrazilMultiIndexerTypes>(brazilmultiindexer.IndexerType);
            set => brazilmultiindexer.IndexerType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilMultiIndexerTypes>(value);
        }

        public string Code
        {
            get => brazilmultiindexer.Code;
            set => brazilmultiindexer.Code = value;
        }

        public string Description
        {
            get => brazilmultiindexer.Description;
            set => brazilmultiindexer.Description = value;
        }

        public string FirstRefIndexerCode
        {
            get => brazilmultiindexer.FirstRefIndexerCode;
            set => brazilmultiindexer.FirstRefIndexerCode = value;
        }

        public string SecondRefIndexerCode
        {
            get => brazilmultiindexer.SecondRefIndexerCode;
            set => brazilmultiindexer.SecondRefIndexerCode = value;
        }

        public string ThirdRefIndexerCode
        {
            get => brazilmultiindexer.ThirdRefIndexerCode;
            set => brazilmultiindexer.ThirdRefIndexerCode = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            
            brazilmultiindexer.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, with the wrapped object and the method name;
            // ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()=>brazilmultiindexer.ToXMLString();

        public string GetXMLSchema()=>brazilmultiindexer.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
           
            brazilmultiindexer.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
           
            brazilmultiindexer.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public bool GetReferencedIndexerType(int referenceIndex, out BrazilIndexerTypes penumRsltType, out int plRsltValue)
        {
            // The SAP enum lands in a temporary out variable and is converted before it is
            // assigned to penumRsltType; the int result passes straight through.
            var rslt = brazilmultiindexer.GetReferencedIndexerType(referenceIndex, out SAPbobsCOM.BrazilIndexerTypes tmp, out plRsltValue);
            penumRsltType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BrazilIndexerTypes>(tmp);
            return rslt;
        }

        public override void DisposeImp()
        {
            // After the release the field is nulled, so a later member call on this wrapper throws
            // NullReferenceException instead of reaching the released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => brazilmultiindexer;

        public override void SetOriginalSapObject(object newObject)
        {   
            // The dynamic cast defers the type check to run time: an object that cannot convert to
            // the SAP type fails here rather than at compile time.
            brazilmultiindexer = (dynamic)newObject;
        }
        #endregion
    }

}
