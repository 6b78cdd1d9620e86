/*
 * Adapts an SAP Business One DI API asset document COM object to the BaseLayer AssetDocument
 * interface. Most properties read or write the wrapped object directly. Enum properties convert
 * between the SAPbobsCOM and BaseLayer enum types through Wrapper.ConvertEnum. The two child
 * collections are wrapped on first access and recorded in the inherited disposables list, together
 * with a delegate that re-reads the child from the COM object. XML import and export calls forward
 * to the COM object and, except for the string-returning ones, then pass the object and method
 * name to the inherited Execute. DisposeImp releases the COM object.
 */
using System;
using BaseLayer=CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute records SAPbobsCOM.AssetDocument as the COM type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocument))]

    class AssetDocumentSap : BaseCom.BaseCOMBridge , BaseLayer.DI.AssetDocument, IDisposable, BaseLayer.IBaseSap 
    {
        /// <summary>
        /// The wrapped COM object, reached through OriginalSapObject and directly by
        /// GetOriginalSapObject and SetOriginalSapObject. Once DisposeImp sets it to null, every
        /// pass-through member throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.AssetDocument assetdocument;
        /// <summary>
        /// Backing field for Token; this class only stores and returns it and never uses the value
        /// itself.
        /// </summary>
        private string iop;
        /// <summary>
        /// Cached wrappers for the child collections; each stays null until its property is first
        /// read.
        /// </summary>
        private BaseLayer.DI.AssetDocumentLineCollection assetdocumentlinecollection;
        private BaseLayer.DI.AssetDocumentAreaJournalCollection assetdocumentareajournalcollection;
        public SAPbobsCOM.AssetDocument OriginalSapObject 
        {
            get { return assetdocument; }
            private set { assetdocument = value;} 
        }   
        /// <summary>
        /// Stores the COM object as given, with no null check, so a null argument only fails later
        /// when a member is used.
        /// </summary>
        public AssetDocumentSap(SAPbobsCOM.AssetDocument __assetdocument) { OriginalSapObject = __assetdocument; }
        public string Token 
        {
            get
            { return iop; }

            set
            { iop = value; }
        }
    
        public int DocEntry  
        {
            // Read-only here, because the setter is left out; the value comes from the COM object
            // on every read.
            get { return OriginalSapObject.DocEntry ; } 
        }

        public int DocNum 
        {
            get { return OriginalSapObject.DocNum; } 
            set { OriginalSapObject.DocNum = value; } 
        }

        public int Series  
        {
            get { return OriginalSapObject.Series ; } 
            set { OriginalSapObject.Series = value; } 
        }

        public DateTime PostingDate  
        {
            get { return OriginalSapObject.PostingDate ; } 
            set { OriginalSapObject.PostingDate = value; } 
        }

        public DateTime DocumentDate  
        {
            get { return OriginalSapObject.DocumentDate ; } 
            set { OriginalSapObject.DocumentDate = value; } 
        }

        public BaseLayer.DI.AssetDocumentStatusEnum Status  
        {
            // Read-only; each read converts the current SAP enum value to the BaseLayer enum.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AssetDocumentStatusEnum>(OriginalSapObject.Status);}
        }

        public string Remarks  
        {
            get { return OriginalSapObject.Remarks ; } 
            set { OriginalSapObject.Remarks = value; } 
        }

        public string Reference  
        {
            get { return OriginalSapObject.Reference ; } 
            set { OriginalSapObject.Reference = value; } 
        }

        public string Currency  
        {
            get { return OriginalSapObject.Currency ; } 
            set { OriginalSapObject.Currency = value; } 
        }

        public double DocumentRate  
        {
            get { return OriginalSapObject.DocumentRate ; } 
            set { OriginalSapObject.DocumentRate = value; } 
        }

        public double DocumentTotal  
        {
            get { return OriginalSapObject.DocumentTotal ; } 
        }

        public double DocumentTotalFC  
        {
            get { return OriginalSapObject.DocumentTotalFC ; } 
        }

        public double DocumentTotalSC  
        {
            get { return OriginalSapObject.DocumentTotalSC ; } 
        }

        public DateTime AssetValueDate  
        {
            get { return OriginalSapObject.AssetValueDate ; } 
            set { OriginalSapObject.AssetValueDate = value; } 
        }

        public BaseLayer.DI.AssetDocumentTypeEnum DocumentType  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AssetDocumentTypeEnum>(OriginalSapObject.DocumentType); } 
            // Getter and setter call the same generic ConvertEnum and differ only in the target
            // enum type, so the mapping runs in both directions.
            set { OriginalSapObject.DocumentType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetDocumentTypeEnum>(value); } 
        }

        public BaseLayer.DI.BoYesNoEnum SummerizeByProjects  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.SummerizeByProjects); } 
            // The spelling Summerize follows the COM property name it forwards to.
            set { OriginalSapObject.SummerizeByProjects = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } 
        }

        public BaseLayer.DI.BoYesNoEnum SummerizeByDistributionRules  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.SummerizeByDistributionRules); } 
            set { OriginalSapObject.SummerizeByDistributionRules = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } 
        }

        public string ManualDepreciationType  
        {
            get { return OriginalSapObject.ManualDepreciationType ; } 
            set { OriginalSapObject.ManualDepreciationType = value; } 
        }

        public BaseLayer.DI.BoYesNoEnum HandWritten  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.HandWritten); } 
            set { OriginalSapObject.HandWritten = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } 
        }

        public DateTime CancellationDate  
        {
            get { return OriginalSapObject.CancellationDate ; } 
            set { OriginalSapObject.CancellationDate = value; } 
        }

        public string DepreciationArea  
        {
            get { return OriginalSapObject.DepreciationArea ; } 
            set { OriginalSapObject.DepreciationArea = value; } 
        }

        public int BPLID  
        {
            get { return OriginalSapObject.BPLID ; } 
            set { OriginalSapObject.BPLID = value; } 
        }

        public int Origin  
        {
            get { return OriginalSapObject.Origin ; } 
        }

        public BaseLayer.DI.BoYesNoEnum LowValueAssetRetirement  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.LowValueAssetRetirement); } 
            set { OriginalSapObject.LowValueAssetRetirement = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } 
        }

        public BaseLayer.DI.AssetDocumentLineCollection AssetDocumentLineCollection  
        {
            get
            {
                // Without this check each read would build a new wrapper and add another entry to
                // disposables.
                if (assetdocumentlinecollection == null)
                {
                    assetdocumentlinecollection = Wrapper.Wrapper.GetWrapper(OriginalSapObject.AssetDocumentLineCollection, this);
                    // The lambda reads OriginalSapObject each time it runs, so it returns the
                    // child of whatever COM object is current at that moment, including one set
                    // later through SetOriginalSapObject. NameProperty records which property the
                    // entry belongs to.
                    disposables.Add(new DisposeDecriptor { BaseObject = assetdocumentlinecollection, GetOriginSAPValueMethod = () => OriginalSapObject.AssetDocumentLineCollection, NameProperty = "AssetDocumentLineCollection" });
                }
                return assetdocumentlinecollection;
            }
        }

        public BaseLayer.DI.AssetDocumentAreaJournalCollection AssetDocumentAreaJournalCollection  
        {
            get
            {
                if (assetdocumentareajournalcollection == null)
                {
                    // Same lazy pattern as the line collection, using its own cache field and its
                    // own disposables entry.
                    assetdocumentareajournalcollection = Wrapper.Wrapper.GetWrapper(OriginalSapObject.AssetDocumentAreaJournalCollection, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = assetdocumentareajournalcollection, GetOriginSAPValueMethod = () => OriginalSapObject.AssetDocumentAreaJournalCollection, NameProperty = "AssetDocumentAreaJournalCollection" });
                }
                return assetdocumentareajournalcollection;
            }
        }

        public BaseLayer.DI.ClosingOptionEnum CancellationOption  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ClosingOptionEnum>(OriginalSapObject.CancellationOption); } 
            set { OriginalSapObject.CancellationOption = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ClosingOptionEnum>(value); } 
        }

        public BaseLayer.DI.AssetOriginalTypeEnum OriginalType  
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AssetOriginalTypeEnum>(OriginalSapObject.OriginalType); } 
        }

        public string BaseReference  
        {
            get { return OriginalSapObject.BaseReference ; } 
        }

        public string BPLName  
        {
            get { return OriginalSapObject.BPLName ; } 
            set { OriginalSapObject.BPLName = value; } 
        }

        public string VATRegNum  
        {
            get { return OriginalSapObject.VATRegNum ; } 
            set { OriginalSapObject.VATRegNum = value; } 
        }

        /// <summary>
        /// Calls the COM method first and Execute second, so Execute runs only if the COM call
        /// returns without throwing.
        /// </summary>
        public void ToXMLFile(string bstrFileName) {OriginalSapObject.ToXMLFile(bstrFileName);Execute(OriginalSapObject ,"ToXMLFile"); }

        /// <summary>
        /// Returns the COM result directly, with no Execute call, unlike the file and load methods.
        /// </summary>
        public string ToXMLString() 
        {return OriginalSapObject.ToXMLString() ; }

        public string GetXMLSchema() 
        {return OriginalSapObject.GetXMLSchema() ; }

        /// <summary>
        /// Loading replaces the COM object's field values, and reads of pass-through properties
        /// afterwards show the loaded data.
        /// </summary>
        public void FromXMLFile(string bstrFileName) {OriginalSapObject.FromXMLFile(bstrFileName);Execute(OriginalSapObject ,"FromXMLFile"); }

        public void FromXMLString(string bstrXML) {OriginalSapObject.FromXMLString(bstrXML);Execute(OriginalSapObject ,"FromXMLString"); }

        public override void DisposeImp() 
        {
            // The object is released before the reference is cleared. Doing it the other way round
            // would pass null to ReleaseCOMObject and leave the COM object unreleased.
            SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject ); 
            OriginalSapObject = null;
         }

        public override object GetOriginalSapObject()
        {
            // Returns the raw field, the same value OriginalSapObject gives, typed as object for
            // the base class.
            return assetdocument;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to SAPbobsCOM.AssetDocument until run time,
            // so an object of another type fails here with a binder exception, while null is
            // accepted.
            assetdocument = (dynamic)newObject;
        }
    }
}
