/*
 * Adapts a SAPbobsCOM BinLocationField COM object to the CylaLia BinLocationField interface.
 * Properties read and write straight through to the wrapped object, and enum values are translated
 * by Wrapper.ConvertEnum in both directions. Only the file save and the file and string loads then
 * pass the wrapped object and their own method name to the inherited Execute. DisposeImp releases
 * the COM reference, after which the wrapper holds null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Reflection;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationField))]
    class BinLocationFieldSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BinLocationField
    {
        /// <summary>
        /// Every property and method goes through this field, so any member used after DisposeImp
        /// dereferences null.
        /// </summary>
        SAPbobsCOM.BinLocationField binlocationfield;
        public SAPbobsCOM.BinLocationField OriginalSapObject { get { return binlocationfield; } private set { binlocationfield = value; } }
        public BinLocationFieldSap(SAPbobsCOM.BinLocationField __binlocationfield)
        {
            binlocationfield = __binlocationfield;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string tok;

        public string Token
        {
            get
            {
                return tok;
            }
            set
            {
                tok = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return binlocationfield.AbsEntry;
            }
        }

        public BinLocationFieldTypeEnum FieldType
        {
            get
            {
                // The COM enum value is mapped to the CylaLia enum of the same name.
                return Wrapper.Wrapper.ConvertEnum<BinLocationFieldTypeEnum>(binlocationfield.FieldType);
            }
        }

        public int FieldNumber
        {
            get
            {
                return binlocationfield.FieldNumber;
            }
        }

        public string Name
        {
            get
            {
                return binlocationfield.Name;
            }

            set
            {
                binlocationfield.Name = value;
            }
        }

        public BoYesNoEnum Activated
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(binlocationfield.Activated);
            }

            set
            {
                // This is the reverse mapping, from the CylaLia enum to the SAPbobsCOM one.
                binlocationfield.Activated = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string DefaultFieldName
        {
            get
            {
                return binlocationfield.DefaultFieldName;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            binlocationfield.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns, and it gets the name from reflection, so
            // renaming this method changes the name it receives.
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public string ToXMLString()
        {
            return binlocationfield.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return binlocationfield.GetXMLSchema();
        }
        

        public void FromXMLFile(string bstrFileName)
        {
            binlocationfield.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public void FromXMLString(string bstrXML)
        {
            binlocationfield.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the property is nulled, so GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return binlocationfield;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an object of the wrong type fails at
            // this assignment and not at compile time.
            binlocationfield = (dynamic)newObject;
        }
    }
}
