/*
 * Wraps an SAP DI COM document-references object behind the CylaLia.BaseLayer.DI interface. Each
 * property read and write goes straight to the held COM object. Enum properties are translated
 * between the CylaLia and SAPbobsCOM enum types through Wrapper.ConvertEnum, in both directions.
 * Add, Delete and SetCurrentLine first call the COM method directly, then pass the same object and
 * the method name to the inherited Execute. The COM reference comes from the constructor, can be
 * replaced through SetOriginalSapObject, and is released and cleared in DisposeImp.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.Document_DocumentReferences as the COM type this class
    /// stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_DocumentReferences))]
    internal class Document_DocumentReferencesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_DocumentReferences
    {
        /// <summary>
        /// The single COM object that every property and method of this wrapper uses. It is null
        /// before the constructor assigns it and again after DisposeImp, and any property access in
        /// those states throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.Document_DocumentReferences document_documentreferences = null;
        public SAPbobsCOM.Document_DocumentReferences OriginalSapObject
        {
            // The PostSharp Log attribute with AttributeExclude set to true leaves this getter out
            // of logging.
            [Log(AttributeExclude = true)]
            get
            {
                return this.document_documentreferences;
            }
            // Only DisposeImp uses this private setter, to drop the reference after the COM object
            // is released.
            private set
            {
                document_documentreferences = value;
            }
        }

        /// <summary>
        /// The argument is stored without a check, so passing null leaves the wrapper unusable
        /// until SetOriginalSapObject supplies an object.
        /// </summary>
        public Document_DocumentReferencesSap(SAPbobsCOM.Document_DocumentReferences __document_documentreferences)
        {
            document_documentreferences = __document_documentreferences;
        }

        /// <summary>
        /// The token lives only on this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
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
        /// DocEntry, LineNumber and ReferencedDocNumber have getters only, so callers cannot change
        /// these values through this wrapper.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return document_documentreferences.DocEntry;
            }
        }

        public int LineNumber
        {
            get
            {
                return document_documentreferences.LineNumber;
            }
        }

        public int ReferencedDocEntry
        {
            get
            {
                return document_documentreferences.ReferencedDocEntry;
            }
            set
            {
                document_documentreferences.ReferencedDocEntry = value;
            }
        }

        public int ReferencedDocNumber
        {
            get
            {
                return document_documentreferences.ReferencedDocNumber;
            }
        }

        public string ExternalReferencedDocNumber
        {
            get
            {
                return document_documentreferences.ExternalReferencedDocNumber;
            }
            set
            {
                document_documentreferences.ExternalReferencedDocNumber = value;
            }
        }

        /// <summary>
        /// The getter converts the SAP enum into the CylaLia enum, and the setter converts the
        /// other way. A value set here therefore reads back through two conversions.
        /// </summary>
        public CylaLia.BaseLayer.DI.ReferencedObjectTypeEnum ReferencedObjectType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ReferencedObjectTypeEnum>(document_documentreferences.ReferencedObjectType);
            }
            set
            {
                document_documentreferences.ReferencedObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReferencedObjectTypeEnum>(value);
            }
        }

        public string AccessKey
        {
            get
            {
                return document_documentreferences.AccessKey;
            }
            set
            {
                document_documentreferences.AccessKey = value;
            }
        }

        public System.DateTime IssueDate
        {
            get
            {
                return document_documentreferences.IssueDate;
            }
            set
            {
                document_documentreferences.IssueDate = value;
            }
        }

        public string IssuerCNPJ
        {
            get
            {
                return document_documentreferences.IssuerCNPJ;
            }
            set
            {
                document_documentreferences.IssuerCNPJ = value;
            }
        }

        public string IssuerCode
        {
            get
            {
                return document_documentreferences.IssuerCode;
            }
            set
            {
                document_documentreferences.IssuerCode = value;
            }
        }

        public string FiscalDocumentModel
        {
            get
            {
                return document_documentreferences.FiscalDocumentModel;
            }
            set
            {
                document_documentreferences.FiscalDocumentModel = value;
            }
        }

        public string FiscalDocumentSeries
        {
            get
            {
                return document_documentreferences.FiscalDocumentSeries;
            }
            set
            {
                document_documentreferences.FiscalDocumentSeries = value;
            }
        }

        public int FiscalDocumentNumber
        {
            get
            {
                return document_documentreferences.FiscalDocumentNumber;
            }
            set
            {
                document_documentreferences.FiscalDocumentNumber = value;
            }
        }

        public string ReferencedAccessKey
        {
            get
            {
                return document_documentreferences.ReferencedAccessKey;
            }
            set
            {
                document_documentreferences.ReferencedAccessKey = value;
            }
        }

        public double ReferencedAmount
        {
            get
            {
                return document_documentreferences.ReferencedAmount;
            }
            set
            {
                document_documentreferences.ReferencedAmount = value;
            }
        }

        public string FiscalDocumentSubseries
        {
            get
            {
                return document_documentreferences.FiscalDocumentSubseries;
            }
            set
            {
                document_documentreferences.FiscalDocumentSubseries = value;
            }
        }

        public string Remark
        {
            get
            {
                return document_documentreferences.Remark;
            }
            set
            {
                document_documentreferences.Remark = value;
            }
        }

        public CylaLia.BaseLayer.DI.LinkReferenceTypeEnum LinkReferenceType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LinkReferenceTypeEnum>(document_documentreferences.LinkReferenceType);
            }
            set
            {
                document_documentreferences.LinkReferenceType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LinkReferenceTypeEnum>(value);
            }
        }

        /// <summary>
        /// The COM Add runs first. If it throws, Execute is not reached.
        /// </summary>
        public void Add()
        {
            document_documentreferences.Add();
            // Execute receives the same COM object that was just called, along with the method
            // name as a string.
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            document_documentreferences.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// In SAP DI line collections, property reads and writes act on the current line. Call this
        /// before reading or writing another line's values; for example, SetCurrentLine(1) and then
        /// Remark returns the second line's remark.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            document_documentreferences.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Releasing the COM object before clearing the field means the wrapper no longer holds a
        /// reference to an object that has already been released.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// This returns the same reference as the OriginalSapObject getter, or null after
        /// DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return document_documentreferences;
        }

        /// <summary>
        /// Assigning through dynamic defers the conversion to run time. An object that is not a
        /// Document_DocumentReferences throws a RuntimeBinderException here rather than failing to
        /// compile.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            document_documentreferences = (dynamic)newObject;
        }
    }
}
