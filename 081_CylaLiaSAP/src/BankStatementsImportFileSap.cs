/*
 * Wraps a SAP DI API BankStatementsImportFile COM object behind the CylaLia
 * BankStatementsImportFile interface. Its properties and XML methods pass straight through to the
 * wrapped object. The methods that load or write XML files and strings then hand the object and
 * the method's name to the base class's Execute. Disposal releases the COM object and clears the
 * field.
 */
using System;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementsImportFile))]
    class BankStatementsImportFileSap : BaseCOMBridge,
        CylaLia.BaseLayer.DI.BankStatementsImportFile
    {
        /// <summary>
        /// The single wrapped COM object. Every forwarded member, OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same field.
        /// </summary>
        SAPbobsCOM.BankStatementsImportFile bankstatementsimportfile;
        public SAPbobsCOM.BankStatementsImportFile OriginalSapObject
        {
            get { return bankstatementsimportfile; }
            private set { bankstatementsimportfile = value; }
        }


        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public BankStatementsImportFileSap(SAPbobsCOM.BankStatementsImportFile __bankstatementsimportfile)
        {
            bankstatementsimportfile = __bankstatementsimportfile;
        }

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
        public String FileName
        {
            get
            {
                return bankstatementsimportfile.FileName;
            }
            set
            {
                bankstatementsimportfile.FileName = value;
            }
        }
        public String Country
        {
            get
            {
                return bankstatementsimportfile.Country;
            }
            set
            {
                bankstatementsimportfile.Country = value;
            }
        }
        public String Bank
        {
            get
            {
                return bankstatementsimportfile.Bank;
            }
            set
            {
                bankstatementsimportfile.Bank = value;
            }
        }
        public String Account
        {
            get
            {
                return bankstatementsimportfile.Account;
            }
            set
            {
                bankstatementsimportfile.Account = value;
            }
        }
        /// <summary>
        /// The COM call runs first, then Execute receives the wrapped object and the method name.
        /// FromXMLFile and FromXMLString follow the same order, while ToXMLString and GetXMLSchema
        /// return the COM result without calling Execute.
        /// </summary>
        public void ToXMLFile(String bstrFileName)
        {
            bankstatementsimportfile.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public String ToXMLString()
        {
            return bankstatementsimportfile.ToXMLString();
        }
        public String GetXMLSchema()
        {
            return bankstatementsimportfile.GetXMLSchema();
        }
        public void FromXMLFile(String bstrFileName)
        {
            bankstatementsimportfile.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(String bstrXML)
        {
            bankstatementsimportfile.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object through Common.Memory and then nulls the field, so the wrapper
        /// no longer refers to the released object.
        /// </summary>
        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return bankstatementsimportfile;
        }



        /// <summary>
        /// The dynamic argument is converted to the field's type at run time, and every member uses
        /// the new object from then on.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            bankstatementsimportfile = newObject;
        }
    }
}
