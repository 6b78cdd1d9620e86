/*
 * Wraps an SAP DI API asset class line behind the CylaLia AssetClassLine interface, forwarding
 * each property read and write straight to the held COM object. Enum properties are translated
 * between the CylaLia and SAP enum types in both directions through Wrapper.ConvertEnum. The XML
 * file and string import calls and the file export call pass the COM object and method name to the
 * inherited Execute after the SAP call. The forwarding members dereference the wrapped object, so
 * they throw once DisposeImp has cleared it.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassLine))]
    class AssetClassLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetClassLine
    {
        /// <summary>
        /// The setter is private, so outside code can replace the wrapped object only through
        /// SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.AssetClassLine OriginalSapObject
        {
            get { return this.assetclassline; }
            private set { this.assetclassline = value; }
        }
        SAPbobsCOM.AssetClassLine assetclassline;
        #region ImplementationOfIBaseSap
        public AssetClassLineSap(SAPbobsCOM.AssetClassLine __assetclassline)
        {
            this.assetclassline = __assetclassline;
        }

        #endregion

        #region Implementation of AssetClassLine
        /// <summary>
        /// Token lives only in this wrapper and is never written to the SAP object, so the XML
        /// export and import calls do not carry it.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Code
        {
            get { return this.assetclassline.Code; }
        }

        public int LineNumber
        {
            get { return this.assetclassline.LineNumber; }
        }

        public string DepreciationAreaID
        {
            get { return this.assetclassline.DepreciationAreaID; }
            set { this.assetclassline.DepreciationAreaID = value; }
        }

        /// <summary>
        /// Both directions go through ConvertEnum, so callers never handle the SAPbobsCOM enum
        /// type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum ActiveStatus
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.assetclassline.ActiveStatus);
            }
            set
            {
                this.assetclassline.ActiveStatus = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string AccountDetermination
        {
            get { return this.assetclassline.AccountDetermination; }
            set { this.assetclassline.AccountDetermination = value; }
        }

        public string DepreciationTypeID
        {
            get { return this.assetclassline.DepreciationTypeID; }
            set { this.assetclassline.DepreciationTypeID = value; }
        }

        public int UseLife
        {
            get { return this.assetclassline.UseLife; }
            set { this.assetclassline.UseLife = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetclassline.ToXMLFile(bstrFileName);
            // Execute receives the same COM object that was just used, together with the method
            // name as a string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return assetclassline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetclassline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            assetclassline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            assetclassline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        /// <summary>
        /// Releasing the object and then nulling the field means GetOriginalSapObject returns null
        /// afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetclassline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic moves the type check to run time, so an object of the wrong
            // type fails at this assignment instead of at compile time.
            assetclassline = (dynamic)newObject;
        }
    }
}
