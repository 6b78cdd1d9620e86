/*
 * Wraps an SAP business-partner branch assignment COM object so that callers work with the CylaLia
 * interface. Each property and method forwards to the wrapped object, and Add, SetCurrentLine and
 * Delete pass it to Execute together with the method name. DisposeImp releases the COM object and
 * clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(global::SAPbobsCOM.BPBranchAssignment))]
	internal class BPBranchAssignmentSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.BPBranchAssignment, IDisposable, IBaseSap
	{
		/// <summary>
		/// The constructor and SetOriginalSapObject set this; after DisposeImp nulls it, every
		/// forwarding member throws NullReferenceException.
		/// </summary>
		public global::SAPbobsCOM.BPBranchAssignment OriginalSapObject { get; private set; }

		public BPBranchAssignmentSap(SAPbobsCOM.BPBranchAssignment __bpbranchassignment)
		{
			OriginalSapObject = __bpbranchassignment;
		}

		public string Token
		{
			get;
			set;
		}

		public int Count
		{
			get { return OriginalSapObject.Count; }
		}

		public string BPCode
		{
			get { return OriginalSapObject.BPCode; }
		}

		public int BPLID
		{
			get
			{
				return OriginalSapObject.BPLID;
			}
			set
			{
                OriginalSapObject.BPLID = value;
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum DisabledForBP
		{
			get
			{
				// The SAP and CylaLia BoYesNoEnum types are distinct, so both accessors convert
				// through Wrapper.ConvertEnum.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(OriginalSapObject.DisabledForBP);
			}
			set
			{
                OriginalSapObject.DisabledForBP = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public void Add()
		{
            OriginalSapObject.Add();
            Execute(OriginalSapObject, "Add");
		}

		public void SetCurrentLine(int LineNum)
		{
            OriginalSapObject.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
		}

		public void Delete()
		{
            OriginalSapObject.Delete();
            Execute(OriginalSapObject, "Delete");
		}

		public override void DisposeImp()
		{
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
            return OriginalSapObject;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at runtime, so an object of another type fails
			// with RuntimeBinderException.
			OriginalSapObject = (dynamic)newObject;
		}

	}
}
