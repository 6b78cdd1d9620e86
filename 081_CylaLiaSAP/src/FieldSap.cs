using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.Field))]
    [Log()]
    class FieldSap : BaseCOMBridge, Field
	{
        private SAPbobsCOM.Field field;
        public SAPbobsCOM.Field OriginalSapObject
        {
            get
            {
                return field;
            }

            private set { field = value; }
        }
		public FieldSap(SAPbobsCOM.Field __field)
		{
			field = __field;
		}
        private string token;
        public string Token
        {
            get { return token; }

            set { token = value; }
        }
		public string Name
		{
			get { return field.Name; }
		}

		public BoFieldTypes Type
		{
			// Maps the COM enum onto the program's own enum, so callers never depend on the COM
			// type.
			get { return Wrapper.Wrapper.ConvertEnum<BoFieldTypes>(field.Type); }
		}
		public int Size
		{
			get { return field.Size; }
		}

		public object Value
		{
			get { return field.Value; }
			// The value goes to the COM field unchanged; no conversion happens here.
			set { field.Value = value; }
		}

		public string Description
		{
			get { return field.Description; }
		}

		public string ValidValue
		{
			get { return field.ValidValue ; }
			set { field.ValidValue = value; }
		}
        private ValidValues validvalues;
        public ValidValues ValidValues
        {
            get
            {
                if (validvalues == null)
                {
                     // Built only on first access and cached, so every later call returns the same
                     // wrapper and it is registered for disposal only once.
                     validvalues = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ValidValues>(field.ValidValues, this);
                    // The lambda re-reads field.ValidValues when called, so it follows whatever
                    // COM object field holds at that time rather than the one captured now.
                    disposables.Add(new DisposeDecriptor() { BaseObject = validvalues, GetOriginSAPValueMethod = () => { return field.ValidValues; }, NameProperty = "ValidValues" });
                }
                    
                return validvalues;
            }
        }

		public BoFldSubTypes SubType
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoFldSubTypes>(field.SubType); }
		}

		public string LinkedTable
		{
			get { return field.LinkedTable; }
		}

		public string DefaultValue
		{
			get { return field.DefaultValue; }
		}

		public BoYesNoEnum Mandatory
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(field.Mandatory); }
		}

		public int FieldID
		{
			get { return field.FieldID; }
		}

		public string Table
		{
			get { return field.Table; }
		}

		public BoYesNoEnum IsNull()
		{
			return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(field.IsNull());
		}

		public int SetNullValue()
		{
			return field.SetNullValue();
		}

		public override void DisposeImp()
		{
            // After release the field is set to null, so any member read through field after
            // disposal throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return field;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException if newObject is not an SAPbobsCOM.Field.
            field = (SAPbobsCOM.Field)newObject;
        }

    }
}
