/*
 * Wraps a tax code determination key-field COM object so that callers can use it through the
 * CylaLia.BaseLayer.DI interface. Most properties read and write the underlying COM object
 * directly and keep no copy of their own. Token is the exception, because it lives only in this
 * wrapper. The Values collection is wrapped once and then registered with the base class's
 * disposables list. DisposeImp releases the COM object and clears the reference, so every
 * forwarding member fails after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;
    [LogAttribute]
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDKeyField))]
    internal class TaxCodeDeterminationTCDKeyFieldSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDKeyField
    {
        /// <summary>
        /// Every forwarding property and method works on this COM reference. It is null after
        /// DisposeImp, so any later member call throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.TaxCodeDeterminationTCDKeyField taxcodedeterminationtcdkeyfield;
        /// <summary>
        /// This value is held only in the wrapper and is never passed to the COM object, so it does
        /// not survive XML export or import.
        /// </summary>
        string token;
        /// <summary>
        /// Caches the wrapper for the Values collection. It stays null until Values is first read,
        /// and it is then reused for the wrapper's lifetime.
        /// </summary>
        CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDValues values;
        public SAPbobsCOM.TaxCodeDeterminationTCDKeyField OriginalSapObject { get { return taxcodedeterminationtcdkeyfield; } private set { taxcodedeterminationtcdkeyfield = value; } }
        /// <summary>
        /// The reference is stored without a null check, so a null argument only shows up as an
        /// exception when a member is first used.
        /// </summary>
        public TaxCodeDeterminationTCDKeyFieldSap(SAPbobsCOM.TaxCodeDeterminationTCDKeyField __taxcodedeterminationtcdkeyfield) { taxcodedeterminationtcdkeyfield = __taxcodedeterminationtcdkeyfield; }
        public string Token
        {
            get
            {
                return token;
            }
            set { token = value; }
        }
        /// <summary>
        /// This property is read-only because it has no setter.
        /// </summary>
        public int AbsId
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.AbsId;
            }
        }
        public string Description
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.Description;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.Description = value;

            }
        }
        public int Priority
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.Priority;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.Priority = value;

            }
        }
        /// <summary>
        /// The four numbered groups of KeyField, UDFTable and UDFAlias each forward to the matching
        /// COM property. Setters write straight through with no checks, so a getter returns
        /// whatever the COM object currently holds.
        /// </summary>
        public int KeyField1
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.KeyField1;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.KeyField1 = value;

            }
        }
        public string UDFTable1
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFTable1;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFTable1 = value;

            }
        }
        public string UDFAlias1
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFAlias1;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFAlias1 = value;

            }
        }
        public int KeyField2
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.KeyField2;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.KeyField2 = value;

            }
        }
        public string UDFTable2
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFTable2;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFTable2 = value;

            }
        }
        public string UDFAlias2
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFAlias2;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFAlias2 = value;

            }
        }
        public int KeyField3
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.KeyField3;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.KeyField3 = value;

            }
        }
        public string UDFTable3
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFTable3;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFTable3 = value;

            }
        }
        public string UDFAlias3
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFAlias3;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFAlias3 = value;

            }
        }
        public int KeyField4
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.KeyField4;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.KeyField4 = value;

            }
        }
        public string UDFTable4
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFTable4;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFTable4 = value;

            }
        }
        public string UDFAlias4
        {
            get
            {
                return taxcodedeterminationtcdkeyfield.UDFAlias4;

            }
            set
            {
                taxcodedeterminationtcdkeyfield.UDFAlias4 = value;

            }
        }
        public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDValues Values
        {
            get
            {
                // The wrapper is built lazily on first access, so later reads return the same
                // instance rather than creating new wrappers.
                if (values == null)
                {
                    this.values = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDValues>(taxcodedeterminationtcdkeyfield.Values, this);
                    // The descriptor's delegate reads the field when it is invoked rather than
                    // capturing the current Values object. After SetOriginalSapObject replaces the
                    // COM object, the delegate therefore yields the new object's Values.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = values, GetOriginSAPValueMethod = () => taxcodedeterminationtcdkeyfield.Values, NameProperty = "Values" });
                }
                return values;

            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first. If it throws, the Execute call below is never reached.
            taxcodedeterminationtcdkeyfield.ToXMLFile(bstrFileName);
            // Passes the same COM object and the method name to the base-class Execute after the
            // export has finished.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {

            return taxcodedeterminationtcdkeyfield.ToXMLString();

        }
        public string GetXMLSchema()
        {

            return taxcodedeterminationtcdkeyfield.GetXMLSchema();

        }
        public void FromXMLFile(string bstrFileName)
        {
            // The import overwrites the COM object's field values in place. Because the properties
            // forward directly, they reflect the imported data at once.
            taxcodedeterminationtcdkeyfield.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            // The XML is handed to the COM object as it is, and Execute follows only if the load
            // does not throw.
            taxcodedeterminationtcdkeyfield.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference before the field is cleared. The release needs the live
            // reference, so the order of these two steps matters.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {

            // Returns the raw COM object, which is null once DisposeImp has run.
            return taxcodedeterminationtcdkeyfield;

        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type is rejected only at
            // run time. The cached Values wrapper is not rebuilt when the object changes.
            taxcodedeterminationtcdkeyfield = (dynamic)newObject;

        }
    }
}
