/*
 * Adapts a SAP Business One DI attachment-line COM object to the CylaLia DI interface by
 * forwarding its properties and XML methods to the wrapped instance. Each XML import call and the
 * XML file export run on the COM object first, then pass that object and the method name to the
 * base class's Execute. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_DocAttachement))]
    class PMS_DocAttachementSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_DocAttachement
    {
        private SAPbobsCOM.PMS_DocAttachement pms_docattachement;
		/// <summary>
		/// Held only in this wrapper and never passed to the SAP object.
		/// </summary>
		private string token;
        public SAPbobsCOM.PMS_DocAttachement OriginalSapObject { get => pms_docattachement; private set => pms_docattachement = value; }

        public PMS_DocAttachementSap(SAPbobsCOM.PMS_DocAttachement __pms_docattachement)
        {
			pms_docattachement = __pms_docattachement;
        }

		public string Token { get => token; set => token = value; }
		public int AbsEntry => pms_docattachement.AbsEntry;

		public int LineId => pms_docattachement.LineId;

		public string SourcePath { get => pms_docattachement.SourcePath; set => pms_docattachement.SourcePath = value; }

		public string FileName { get => pms_docattachement.FileName; set => pms_docattachement.FileName = value; }

		public string FileExtension { get => pms_docattachement.FileExtension; set => pms_docattachement.FileExtension = value; }

		public DateTime AttachementDate { get => pms_docattachement.AttachementDate; set => pms_docattachement.AttachementDate = value; }
		public void ToXMLFile(string bstrFileName)
		{
			pms_docattachement.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject,"ToXMLFile");
		}

		/// <summary>
		/// Returns the COM result directly, without the Execute call the file and import methods
		/// make.
		/// </summary>
		public string ToXMLString()
		{
			string result = pms_docattachement.ToXMLString();
			return result;
		}

		public string GetXMLSchema()
		{
			string result = pms_docattachement.GetXMLSchema();
			return result;
		}

		public void FromXMLFile(string bstrFileName)
		{
			pms_docattachement.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");

		}

		public void FromXMLString(string bstrXML)
		{
			pms_docattachement.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// After this, the field is null, so any later forwarding member throws
			// NullReferenceException.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override dynamic GetOriginalSapObject()
		{
			return pms_docattachement;
		}

		public override void SetOriginalSapObject(dynamic newObject)
		{
			// Swaps the target of every forwarding member; Token keeps its value.
			pms_docattachement = newObject;
		}
    }
}
