/*
 * Wraps an SAP Business One PMS_StageAttachement COM object so callers can use it through the
 * CylaLia.BaseLayer.DI interface. Every property except Token reads or writes straight through to
 * the held COM object. The void XML methods call the COM method first and then pass the object and
 * the method name to the base class's Execute. DisposeImp releases the COM object and clears the
 * field, so members that touch it must not be used afterwards. SetOriginalSapObject can swap in
 * another object at runtime.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Diagnostics.CodeAnalysis;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_StageAttachement))]
    internal class PMS_StageAttachementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_StageAttachement
    {
        private SAPbobsCOM.PMS_StageAttachement pms_stageattachement;
        /// <summary>
        /// Backing value for Token. It is kept only in this wrapper and is never written to the COM
        /// object.
        /// </summary>
        private string pak;

        public SAPbobsCOM.PMS_StageAttachement OriginalSapObject
        {
            get => pms_stageattachement;
            private set => pms_stageattachement = value;
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        [Log]
        public PMS_StageAttachementSap(SAPbobsCOM.PMS_StageAttachement __pms_stageattachement)
        {
            pms_stageattachement = __pms_stageattachement;
        }

        public string Token { get => pak; set => pak = value; }
        /// <summary>
        /// AbsEntry and LineId are read-only here and always come from the current COM object.
        /// </summary>
        public int AbsEntry => pms_stageattachement.AbsEntry;
        public int LineId => pms_stageattachement.LineId;

        public string SourcePath
        {
            get => pms_stageattachement.SourcePath;
            set => pms_stageattachement.SourcePath = value;
        }

        public string FileName { get => pms_stageattachement.FileName; set => pms_stageattachement.FileName = value; }
        public string FileExtension { get => pms_stageattachement.FileExtension; set => pms_stageattachement.FileExtension = value; }
        public DateTime AttachementDate
        {
            get => pms_stageattachement.AttachementDate;
            set => pms_stageattachement.AttachementDate = value;
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            pms_stageattachement.ToXMLFile(bstrFileName);
            // Runs only after the COM call has returned. Using nameof keeps the string "ToXMLFile"
            // in step if the member is renamed.
            Execute(OriginalSapObject, nameof(pms_stageattachement.ToXMLFile));
        }

        [Log]
        public string ToXMLString()
        {
            // Returns the COM result directly. Unlike the void XML methods, no Execute call
            // follows.
            return pms_stageattachement.ToXMLString();
        }

        [Log]
        public string GetXMLSchema()
        {
            return pms_stageattachement.GetXMLSchema();
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            pms_stageattachement.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(pms_stageattachement.FromXMLFile));
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        [Log]
        public void FromXMLString(string bstrXML)
        {
            pms_stageattachement.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(pms_stageattachement.FromXMLString));
        }

        [Log]
        public override void DisposeImp()
        {
            // Releases the COM reference before the field is cleared. After this, every member
            // that reads the field dereferences null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return pms_stageattachement;
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value is converted at runtime. An object that cannot convert to
            // SAPbobsCOM.PMS_StageAttachement throws a RuntimeBinderException, while null is
            // stored as is.
            pms_stageattachement = (dynamic)newObject;
        }
    }
}
