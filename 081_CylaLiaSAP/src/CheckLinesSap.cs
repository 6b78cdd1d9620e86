/*
 * Wraps a SAPbobsCOM.CheckLines COM collection behind the CheckLines interface. Item and Add wrap
 * each returned CheckLine through Wrapper.GetWrapper with this object as parent, record it in
 * disposables with a delegate repeating the COM call, and then pass the original object to Execute
 * with the member name. DisposeImp releases the wrapped COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.CheckLines))]
	class CheckLinesSap : BaseCOMBridge, CheckLines
	{
		#region Private Members
		private SAPbobsCOM.CheckLines checklines;
		private string outValue;
    public SAPbobsCOM.CheckLines OriginalSapObject {
      get {
        return checklines;
      }
      private set {
        checklines = value;
      }
    }
		#endregion

		#region Constructors
		public CheckLinesSap(SAPbobsCOM.CheckLines __checklines) : base()
		{
			checklines = __checklines;
		}
		#endregion
		#region Get / Set
		public string Token {
			get => outValue;
			set => outValue = value;
		}

		#endregion

		#region Function

		public int Count
		{
			get { return checklines.Count; }
		}

		public CheckLine Item(object vtIndex)
		{
			dynamic o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLine>(checklines.Item(vtIndex), this);
			// The descriptor stores a delegate that repeats the lookup with the same vtIndex,
			// rather than a fixed object.
			disposables.Add(new DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => checklines.Item(vtIndex), NameMethod = "Item" });
			Execute(OriginalSapObject, "Item");
			return o;
		}

		public CheckLine Add()
		{
			dynamic o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLine>(checklines.Add(), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => checklines.Add(), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return o;
		}

		public void ToXMLFile(string bstrFileName)
		{
			checklines.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string o = (checklines.ToXMLString());
			return o;
		}

		public string GetXMLSchema()
		{
			string o = (checklines.GetXMLSchema());
			return o;
		}

		#endregion

		/// <summary>
		/// Once this runs, members that use checklines, such as Count, operate on null.
		/// </summary>
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return checklines;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check, so a non-CheckLines value fails at runtime
			// here.
			checklines = (dynamic)newObject;
		}

		/// <summary>
		/// Callers iterate with Count and Item instead.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
    }
}
