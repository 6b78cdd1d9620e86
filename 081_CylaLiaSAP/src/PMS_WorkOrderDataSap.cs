using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using System;
using System.Linq;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	/// <summary>
	/// Provides properties and methods for managing a work order.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.PMS_WorkOrderData))]
	[Log]
	class PMS_WorkOrderDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_WorkOrderData
	{
		private SAPbobsCOM.PMS_WorkOrderData pms_workorderdata;

		/// <summary>Base class for all business objects around which the Wrapper class is built.</summary>
		public SAPbobsCOM.PMS_WorkOrderData OriginalSapObject
		{
			get
			{
				return pms_workorderdata;
			}
			private set
			{
				pms_workorderdata = value;
			}

		}

		/// <summary>Creates an instance of the WorkOrderData object.</summary>
		public PMS_WorkOrderDataSap(SAPbobsCOM.PMS_WorkOrderData __pms_workorderdata)
		{
			pms_workorderdata = __pms_workorderdata;
		}

		/// <summary>
		/// Held only in this wrapper and never passed to the COM object, so XML output and the SAP
		/// record do not include it.
		/// </summary>
		private string pbg;
		/// <summary>Retrieves and sets a work order check digit in the barcode one key.</summary>
		public string Token
		{
			get
			{
				return pbg;
			}
			set
			{
				pbg = value;
			}
		}


		/// <summary>Retrieves a work line ID from the user-defined field "U_LineId" when a record is opened.</summary>
		public int LineId
		{
			get
			{
				// Read-only: the wrapper offers no setter for the line ID.
				return pms_workorderdata.LineId;
			}
		}

		/// <summary>Specifies and retrieves a work order stage ID (internal counter) in the when field "U_StageID" when a record is opened</summary>
		public int StageID
		{
			get
			{
				return pms_workorderdata.StageID;
			}
			set
			{
				pms_workorderdata.StageID = value;
			}
		}

		/// <summary>Sets or retrieves a work order number using the search key.</summary>
		public int DocNumber
		{
			get
			{
				return pms_workorderdata.DocNumber;
			}
			set
			{
				pms_workorderdata.DocNumber = value;
			}
		}

		/// <summary>Sets or retrieves the value of the work order internal number when opening work order records. This value is mapped to SAP Business One objects.</summary>
		public int DocEntry
		{
			get
			{
				return pms_workorderdata.DocEntry;
			}
			set
			{
				pms_workorderdata.DocEntry = value;
			}
		}

		private CylaLia.BaseLayer.DI.Fields userfields;
		/// <summary>Specifies the user-defined fields in the current table.</summary>
		public CylaLia.BaseLayer.DI.Fields UserFields
		{
			get
			{
				// Created once and cached; later calls return the same wrapper until disposal, so
				// callers share one Fields instance.
				if (userfields == null)
				{
					this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pms_workorderdata.UserFields, this);
					// The getter re-reads UserFields from the COM object so the wrapper can be
					// rebound after SetOriginalSapObject replaces the underlying object.
					disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return pms_workorderdata.UserFields; }, NameProperty = "UserFields" });
				}
				return userfields;
			}
		}

		/// <summary>Writes the work order header to a file.</summary>
		/// <param name="bstrFileName">The file name</param>
		public void ToXMLFile(string bstrFileName)
		{
			pms_workorderdata.ToXMLFile(bstrFileName);
			// Runs after the COM call returns, so an exception thrown by the write skips it.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary> Returns a string representation of the work order header.</summary>
		public string ToXMLString()
		{
			string returnValue = null;
			returnValue = pms_workorderdata.ToXMLString();
			return returnValue;
		}

		/// <summary>Returns a string of the work order header XML schema.</summary>
		public string GetXMLSchema()
		{
			string returnValue = null;
			returnValue = pms_workorderdata.GetXMLSchema();
			return returnValue;
		}

		/// <summary> Reads the work order information from a file.</summary>
		/// <param name="bstrFileName">The file name</param>
		public void FromXMLFile(string bstrFileName)
		{
			pms_workorderdata.FromXMLFile(bstrFileName);
			// Runs only after the file has been read into the COM object; a failed read skips it.
			Execute(OriginalSapObject, "FromXMLFile");
		}

		/// <summary> Reads the work order information from a string.</summary>
		/// <param name="bstrXML">XML string </param>
		public void FromXMLString(string bstrXML)
		{
			pms_workorderdata.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		[Log]
		public override void DisposeImp()
		{
			// Releases the COM reference before clearing the field; clearing first would leave
			// nothing to release.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// Cleared so later access to OriginalSapObject yields null instead of a released COM
			// object.
			this.OriginalSapObject = null;
		}

		[Log]
		public override object GetOriginalSapObject()
		{
			return this.pms_workorderdata;
		}

		[Log]
		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for any object that is not a PMS_WorkOrderData.
			// The cached UserFields wrapper is not reset here.
			pms_workorderdata = (SAPbobsCOM.PMS_WorkOrderData)newObject;
		}
	}
}
