/*
 * Wraps one SAP Business One SDK field COM object behind the Field interface and forwards each
 * property and method call to it. Enum values from the SDK are converted to this library's enum
 * types through Wrapper.ConvertEnum. The ValidValues child wrapper is created on first access and
 * registered with the inherited disposables list. Disposal releases the underlying COM object and
 * clears the reference.
 */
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
                return this.field;
            }

            private set { this.field = value; }
        }
		/// <summary>
		/// Members dereference the stored field directly, so a null argument surfaces only later,
		/// as a NullReferenceException when a member is used.
		/// </summary>
		public FieldSap(SAPbobsCOM.Field __field)
		{
			this.field = __field;
		}
        private string token;
        public string Token
        {
            get { return token; }

            set { token = value; }
        }
		public string Name
		{
			get { return this.field.Name; }
		}

		public BoFieldTypes Type
		{
			// The SDK enum is mapped to this library's BoFieldTypes so callers never handle SDK
			// types; SubType and Mandatory use the same conversion.
			get { return Wrapper.Wrapper.ConvertEnum<BoFieldTypes>(this.field.Type); }
		}
		public int Size
		{
			get { return this.field.Size; }
		}

		public object Value
		{
			get { return this.field.Value; }
			set { this.field.Value = value; }
		}

		public string Description
		{
			get { return this.field.Description; }
		}

		public string ValidValue
		{
			get { return this.field.ValidValue ; }
			set { this.field.ValidValue = value; }
		}
        private ValidValues validvalues;
        public ValidValues ValidValues
        {
            get
            {
                // The child wrapper is built only on first read, and later reads return that same
                // cached instance.
                if (validvalues == null)
                {
                     validvalues = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ValidValues>(this.field.ValidValues, this);
                    // The registration stores the child wrapper, a delegate that re-reads
                    // field.ValidValues, and the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = validvalues, GetOriginSAPValueMethod = () => { return this.field.ValidValues; }, NameProperty = "ValidValues" });
                }
                    
                return validvalues;
            }
        }

		public BoFldSubTypes SubType
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoFldSubTypes>(this.field.SubType); }
		}

		public string LinkedTable
		{
			get { return this.field.LinkedTable; }
		}

		public string DefaultValue
		{
			get { return this.field.DefaultValue; }
		}

		public BoYesNoEnum Mandatory
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.field.Mandatory); }
		}

		public int FieldID
		{
			get { return this.field.FieldID; }
		}

		public string Table
		{
			get { return this.field.Table; }
		}

		public BoYesNoEnum IsNull()
		{
			return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(field.IsNull());
		}

		/// <summary>
		/// The SDK's integer result is returned unchanged.
		/// </summary>
		public int SetNullValue()
		{
			return field.SetNullValue();
		}

		/// <summary>
		/// The reference is nulled after release, so any forwarding member used afterwards throws
		/// instead of touching a released COM object.
		/// </summary>
		public override void DisposeImp()
		{
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return field;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for anything that is not an SAPbobsCOM.Field.
            field = (SAPbobsCOM.Field)newObject;
        }

    }
}
