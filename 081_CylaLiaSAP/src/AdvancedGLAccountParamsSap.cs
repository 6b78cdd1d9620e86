/*
 * Wraps a SAPbobsCOM.AdvancedGLAccountParams COM object behind the CylaLia AdvancedGLAccountParams
 * interface. Every property except Token reads and writes straight through to the wrapped object,
 * and AccountType converts between the two enum types in both directions. The XML methods that
 * write a file or load state also call the base class Execute with the method name after the COM
 * call. DisposeImp releases the COM object and clears the reference, and the base class can read
 * or replace it through GetOriginalSapObject and SetOriginalSapObject.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type this class stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.AdvancedGLAccountParams))]
    class AdvancedGLAccountParamsSap : BaseCOMBridge, AdvancedGLAccountParams
    {
        /// <summary>
        /// All accessors and DI functions read this field directly, so once SetOriginalSapObject or
        /// DisposeImp changes it, they act on the new object or on null.
        /// </summary>
        private SAPbobsCOM.AdvancedGLAccountParams advancedglaccountparams;
        public SAPbobsCOM.AdvancedGLAccountParams OriginalSapObject { get { return advancedglaccountparams; } private set { advancedglaccountparams = value; } }
        /// <summary>
        /// The argument is stored without a null check, so a null here surfaces only later, as a
        /// NullReferenceException in the first accessor or method used.
        /// </summary>
        public AdvancedGLAccountParamsSap(SAPbobsCOM.AdvancedGLAccountParams __advancedglaccountparams)
        { 
                 
            OriginalSapObject = __advancedglaccountparams;         
        }
        /// <summary>
        /// Token lives only in the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        { 
            get { return token; } 
            set { token = value; } 
        }

        public string ItemCode
        {
                get{
                    return advancedglaccountparams.ItemCode;
                }
                set{
                    advancedglaccountparams.ItemCode = value;
                }
            }
        public string Warehouse
        {
                get{
                    return advancedglaccountparams.Warehouse;
                }
                set{
                    advancedglaccountparams.Warehouse = value;
                }
            }
        public string BPCode
        {
                get{
                    return advancedglaccountparams.BPCode;
                }
                set{
                    advancedglaccountparams.BPCode = value;
                }
            }
        public string FederalTaxID
        {
                get{
                    return advancedglaccountparams.FederalTaxID;
                }
                set{
                    advancedglaccountparams.FederalTaxID = value;
                }
            }
        public string ShipToCountry
        {
                get{
                    return advancedglaccountparams.ShipToCountry;
                }
                set{
                    advancedglaccountparams.ShipToCountry = value;
                }
            }
        public string ShipToState
        {
                get{
                    return advancedglaccountparams.ShipToState;
                }
                set{
                    advancedglaccountparams.ShipToState = value;
                }
            }
        public string VatGroup
        {
                get{
                    return advancedglaccountparams.VatGroup;
                }
                set{
                    advancedglaccountparams.VatGroup = value;
                }
            }
        public DateTime PostingDate
        {
                get{
                    return advancedglaccountparams.PostingDate;
                }
                set{
                    advancedglaccountparams.PostingDate = value;
                }
            }
        /// <summary>
        /// Wrapper.ConvertEnum maps the SAP enum to the CylaLia enum on read and back on write, so
        /// both enum types must have matching members for a round trip.
        /// </summary>
        public InventoryAccountTypeEnum AccountType
        {
                get{
                    return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.InventoryAccountTypeEnum>(advancedglaccountparams.AccountType);
                }
                set{
                    advancedglaccountparams.AccountType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryAccountTypeEnum>(value);
                }
            }
        /// <summary>
        /// Usage is a plain int passed through unchanged.
        /// </summary>
        public int Usage
        {
                get{
                    return advancedglaccountparams.Usage;
                }
                set{
                    advancedglaccountparams.Usage = value;
                }
            }
        public string UDF1
        {
                get{
                    return advancedglaccountparams.UDF1;
                }
                set{
                    advancedglaccountparams.UDF1 = value;
                }
            }
        public string UDF2
        {
                get{
                    return advancedglaccountparams.UDF2;
                }
                set{
                    advancedglaccountparams.UDF2 = value;
                }
            }
        public string UDF3
        {
                get{
                    return advancedglaccountparams.UDF3;
                }
                set{
                    advancedglaccountparams.UDF3 = value;
                }
            }
        public string UDF4
        {
                get{
                    return advancedglaccountparams.UDF4;
                }
                set{
                    advancedglaccountparams.UDF4 = value;
                }
            }
        public string UDF5
        {
                get{
                    return advancedglaccountparams.UDF5;
                }
                set{
                    advancedglaccountparams.UDF5 = value;
                }
            }
#region "DI functions"
            /// <summary>
            /// The COM call runs first and Execute follows it, so if the COM call throws, Execute
            /// is never reached.
            /// </summary>
            public void ToXMLFile(string  bstrFileName)
            {
                advancedglaccountparams.ToXMLFile(bstrFileName);
                Execute(OriginalSapObject, "ToXMLFile");
            }
            /// <summary>
            /// Unlike the file and load methods, ToXMLString and GetXMLSchema return the COM result
            /// without calling Execute.
            /// </summary>
            public string ToXMLString()
            {
                return advancedglaccountparams.ToXMLString();
            }
            public string GetXMLSchema()
            {
                return advancedglaccountparams.GetXMLSchema();
            }
            /// <summary>
            /// The object's state is loaded from the file first, then Execute runs with the method
            /// name.
            /// </summary>
            public void FromXMLFile(string  bstrFileName)
            {
                advancedglaccountparams.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
            }
            /// <summary>
            /// Same order as FromXMLFile: the XML is loaded, then Execute runs.
            /// </summary>
            public void FromXMLString(string bstrXML)
            {
                advancedglaccountparams.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
#endregion //DI functions
#region other
        /// <summary>
        /// After this runs, the field is null and any property or DI call on this wrapper throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return advancedglaccountparams;
        }
        /// <summary>
        /// Casting to dynamic defers the conversion to run time: a null argument clears the field,
        /// and an object that cannot convert to the SAP type throws a runtime binder exception.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            advancedglaccountparams = newObject as dynamic;
        }
#endregion //other
    }

}
