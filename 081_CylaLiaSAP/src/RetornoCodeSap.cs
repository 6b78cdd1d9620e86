/*
 * Adapts a SAPbobsCOM.RetornoCode COM object to the BaseLayer.DI.RetornoCode interface by
 * forwarding properties and XML calls to the one wrapped object held in a field. The status enum
 * is converted between the two enum types on every read and write. The XML file loaders and the
 * string loader also pass the wrapped object and the method name to the inherited Execute after
 * the COM call. After DisposeImp releases the COM object, any forwarding member dereferences null.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RetornoCode))]
    internal class RetornoCodeSap : BaseCOMBridge, BaseLayer.DI.RetornoCode
    {
        private SAPbobsCOM.RetornoCode retornocode;
        public SAPbobsCOM.RetornoCode OriginalSapObject
        {
            get => retornocode;
            private set => retornocode = value;
        }

        /// <summary>
        /// The instance is stored as given with no null check, so a null argument fails only at
        /// first member access.
        /// </summary>
        public RetornoCodeSap(SAPbobsCOM.RetornoCode __retornocode) => retornocode = __retornocode;

        private string token;
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }
        public int AbsEntry => retornocode.AbsEntry;

        public int OccurenceCode { get => retornocode.OccurenceCode; set => retornocode.OccurenceCode = value; }
        public int MovementCode { get => retornocode.MovementCode; set => retornocode.MovementCode = value; }

        public BaseLayer.DI.BoBoeStatus BOEStatus
        {
            // The conversion runs on each get, so no enum value is cached here.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoBoeStatus>(retornocode.BOEStatus);
            set => retornocode.BOEStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBoeStatus>(value);
        }

        public string Description { get => retornocode.Description; set => retornocode.Description = value; }
        public int Color
        {
            get => retornocode.Color;
            set => retornocode.Color = value;
        }

        public string FileFormat
        {
            get => retornocode.FileFormat;
            set => retornocode.FileFormat = value;
        }

        public string BankCode
        {
            get => retornocode.BankCode;
            set => retornocode.BankCode = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            retornocode.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => retornocode.ToXMLString();
        public string GetXMLSchema() => retornocode.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            retornocode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            retornocode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the field afterwards makes GetOriginalSapObject return null once disposed.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => retornocode;

        /// <summary>
        /// The dynamic cast defers conversion to run time, so an object of the wrong type fails
        /// when this is called, not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => retornocode = (dynamic)newObject;
    }
}
