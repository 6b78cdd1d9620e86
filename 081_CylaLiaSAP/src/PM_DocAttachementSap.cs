/*
 * Wraps one SAP Business One document-attachment line (SAPbobsCOM.PM_DocAttachement) behind the
 * CylaLia DI interface, passing every property and method straight to the held COM object. After
 * each call that writes a file or loads XML, the wrapped object and the method name go to the
 * inherited Execute. The COM reference can be swapped through SetOriginalSapObject and is released
 * by DisposeImp; no member can be used after disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_DocAttachement))]
    internal class PM_DocAttachementSap : BaseCOMBridge, BaseLayer.DI.PM_DocAttachement, IDisposable, IBaseSap
    {
        private SAPbobsCOM.PM_DocAttachement pm_docattachement;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.PM_DocAttachement OriginalSapObject
        {
            get
            {
                return pm_docattachement;
            }
            private set
            {
                this.pm_docattachement = value;
            }
        }

        public PM_DocAttachementSap(SAPbobsCOM.PM_DocAttachement __pm_docattachement)
        {
            this.pm_docattachement = __pm_docattachement;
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

        /// <summary>
        /// Read-only, like LineId, because the wrapped object exposes no setter for these keys.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return this.pm_docattachement.AbsEntry;
            }
        }

        public int LineId
        {
            get
            {
                return this.pm_docattachement.LineId;
            }
        }

        public string SourcePath
        {
            get
            {
                return this.pm_docattachement.SourcePath;
            }
            set
            {
                this.pm_docattachement.SourcePath = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.pm_docattachement.FileName;
            }
            set
            {
                this.pm_docattachement.FileName = value;
            }
        }

        public string FileExtension
        {
            get
            {
                return this.pm_docattachement.FileExtension;
            }
            set
            {
                this.pm_docattachement.FileExtension = value;
            }
        }

        public DateTime AttachementDate
        {
            get
            {
                return this.pm_docattachement.AttachementDate;
            }
            set
            {
                this.pm_docattachement.AttachementDate = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.pm_docattachement.ToXMLFile(bstrFileName);
            // Runs after the export has already happened on the COM object, with the method name
            // as a string.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and import calls, the two string-returning reads skip Execute.
            string result = this.pm_docattachement.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = this.pm_docattachement.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.pm_docattachement.FromXMLFile(bstrFileName);
            // Import calls reach Execute only if the COM call returns without throwing.
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.pm_docattachement.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference and then clears the field through the private setter, so
            // any later member access throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result = this.pm_docattachement;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked only at run time, so a wrong object type fails
            // here rather than at compile time.
            this.pm_docattachement = ((dynamic)newObject);
        }
    }
}
