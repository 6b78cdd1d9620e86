/*
 * Wraps an SAPbobsCOM.CashFlowLineItem COM object behind the base layer's CashFlowLineItem
 * interface, passing each read-only property straight through to it. A single field holds the COM
 * object. The constructor or SetOriginalSapObject sets it, and every member reads it. The XML file
 * and string loaders, and the XML file writer, call the COM method first and then Execute with the
 * wrapped object and the method's name. DisposeImp releases the COM object and clears the field,
 * so members must not be used after disposal.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CashFlowLineItem))]
    internal class CashFlowLineItemSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CashFlowLineItem
    {

        SAPbobsCOM.CashFlowLineItem cashflowlineitem;
        public SAPbobsCOM.CashFlowLineItem OriginalSapObject
        {
            get
            {
                return cashflowlineitem;
            }
            private set
            {
                cashflowlineitem = value;
            }
        }

        /// <summary>
        /// Stores the given COM object as is, and every later member reads it.
        /// </summary>
        public CashFlowLineItemSap(SAPbobsCOM.CashFlowLineItem __cashflowlineitem)
        {
            cashflowlineitem = __cashflowlineitem;
        }
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int LineItemID
        {
            get
            {
                return cashflowlineitem.LineItemID;
            }
        }

        public string LineItemName
        {
            get
            {
                return cashflowlineitem.LineItemName;
            }
        }

        public BoYesNoEnum ActiveLineItem
        {
            get
            {
                // The COM yes/no value goes through Wrapper.ConvertEnum to become the base layer's
                // BoYesNoEnum, and the result is cast back to that type.
                return (BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(cashflowlineitem.ActiveLineItem);
            }
        }

        public int ParentArticle
        {
            get
            {
                return cashflowlineitem.ParentArticle;
            }
        }

        public int Level
        {
            get
            {
                return cashflowlineitem.Level;
            }
        }

        public int Drawer
        {
            get
            {
                return cashflowlineitem.Drawer;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            cashflowlineitem.ToXMLFile(bstrFileName);

            Execute(OriginalSapObject, "ToXMLFile");
        }

 public string ToXMLString()
        {
            string result;
            result = cashflowlineitem.ToXMLString();
            return result;
        }

 public string GetXMLSchema()
        {
            string result;
            result = cashflowlineitem.GetXMLSchema();

            return result;
        }
 public void FromXMLFile(string bstrFileName)
        {
            cashflowlineitem.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");
        }
 public void FromXMLString(string bstrXML)
        {
            cashflowlineitem.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM object through Common.Memory and then nulls the field, so any property
        /// read afterwards dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.cashflowlineitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an object that cannot convert to
            // CashFlowLineItem throws here rather than failing at compile time.
            this.cashflowlineitem = (dynamic)newObject;
        }
    }
}
