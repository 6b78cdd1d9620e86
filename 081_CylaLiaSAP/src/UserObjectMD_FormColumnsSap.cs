/*
 * Wraps an SAP Business One DI API form-columns COM object behind the library's own
 * UserObjectMD_FormColumns interface. Each property except Token reads or writes straight through
 * to the wrapped object. Editable converts enums between the two type families. The methods call
 * the COM object first and then pass it and the method name to the inherited Execute.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserObjectMD_FormColumns))]
	internal class UserObjectMD_FormColumnsSap : BaseCOMBridge, UserObjectMD_FormColumns
	{
		#region UserObjectMD_FormColumns Members

		/// <summary>
		/// The wrapped COM object that almost every member uses; the constructor sets it and
		/// SetOriginalSapObject can swap it.
		/// </summary>
		SAPbobsCOM.UserObjectMD_FormColumns userobjectmd_formcolumns;

		public SAPbobsCOM.UserObjectMD_FormColumns OriginalSapObject
		{
			get { return this.userobjectmd_formcolumns; }
			private set { this.userobjectmd_formcolumns = value; }
		}

        public UserObjectMD_FormColumnsSap(SAPbobsCOM.UserObjectMD_FormColumns __userobjectmd_formcolumns)
        {
            this.userobjectmd_formcolumns = __userobjectmd_formcolumns;
        }

		/// <summary>
		/// Kept only in this wrapper and never passed to the COM object.
		/// </summary>
		string token;
		public string Token
		{
			get { return this.token; }
			set { this.token = value; }
		}

		public string FormColumnAlias
		{
			set { this.userobjectmd_formcolumns.FormColumnAlias = value; }
			get { return this.userobjectmd_formcolumns.FormColumnAlias; }

		}

		public string FormColumnDescription
		{
			set { this.userobjectmd_formcolumns.FormColumnDescription = value; }
			get { return this.userobjectmd_formcolumns.FormColumnDescription; }

		}

		public int FormColumnNumber
		{
			get { return this.userobjectmd_formcolumns.FormColumnNumber; }

		}

		public int SonNumber
		{
			set { this.userobjectmd_formcolumns.SonNumber = value; }
			get { return this.userobjectmd_formcolumns.SonNumber; }

		}

		public int Count
		{
			get { return this.userobjectmd_formcolumns.Count; }

		}

		public string Code
		{
			get { return this.userobjectmd_formcolumns.Code; }

		}

		public BoYesNoEnum Editable
		{
			// Wrapper.ConvertEnum maps the library enum to SAPbobsCOM.BoYesNoEnum here, and back
			// in the getter.
			set { this.userobjectmd_formcolumns.Editable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.userobjectmd_formcolumns.Editable); }

		}

		public void SetCurrentLine(int LineNum)
		{
			// The COM call runs before Execute, so Execute sees the object after the line has
			// changed.
			this.userobjectmd_formcolumns.SetCurrentLine(LineNum);
			Execute(this.OriginalSapObject, "SetCurrentLine");
		}

		public void Add()
		{
			this.userobjectmd_formcolumns.Add();
			Execute(this.OriginalSapObject, "Add");
		}
		#endregion
		#region IBaseSap implementation

		public override void DisposeImp()
		{
			// After this the field is null, so any later member that reads it throws.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
		    this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.userobjectmd_formcolumns; ;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an incompatible object fails
			// here rather than at compile time.
			this.userobjectmd_formcolumns = (dynamic) newObject;
		}
		#endregion
	}
}
