using System.Linq;

using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    /// <summary> Class representing CylaLia-Service wrapper of SAPbobsCOM BankStatementRow interface</summary>
    partial class BankStatementRowSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BankStatementRow
    {
        /// <summary>
        /// Created on first read and cached, so every later read returns the same wrapper for the
        /// row's user fields.
        /// </summary>
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)               {
                    // The wrapper is registered with a dispose descriptor that can fetch the row's
                    // own field collection again, so the wrapper is released along with this
                    // object.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(bankstatementrow.UserFields, this);                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod =(()=>{ return bankstatementrow.UserFields; }),NameProperty = "UserFields" });                }                return userfields;            }
        }



        /// <summary> Set/Get the folio prefix string. </summary>
        public string FolioPrefixString
        {
            set
            {
                bankstatementrow.FolioPrefixString = value;
            }
            get
            {
                return bankstatementrow.FolioPrefixString;
            }
        }



        /// <summary> Set/Get the folio number. </summary>
        public int FolioNumber
        {
            set
            {
                bankstatementrow.FolioNumber = value;
            }
            get
            {
                return bankstatementrow.FolioNumber;
            }
        }


        #region Methods
        /// <summary> Export this object to an xml file</summary>
        public void ToXMLFile(string bstrFileName)
        {
            bankstatementrow.ToXMLFile(bstrFileName);
            // Each file operation is also passed to Execute with the operation name after the row
            // call has run, so file exports go through the shared execution handling.
            Execute(OriginalSapObject,"ToXMLFile");
            return;
        }


        /// <summary> Export this object to an xml string</summary>
        public string ToXMLString()
        {
            string str;
            // String export and schema reads return the row's result directly and skip Execute.
            str = bankstatementrow.ToXMLString();

            return str;
        }


        public string GetXMLSchema()
        {
            string str;
            str = bankstatementrow.GetXMLSchema();
            return str;
        }


        /// <summary> Create this object from an xml file</summary>
        public void FromXMLFile(string bstrFileName)
        {
            bankstatementrow.FromXMLFile(bstrFileName);
            // Imports are passed to Execute in the same way as exports, again after the row has
            // read the file.
            Execute(OriginalSapObject, "FromXMLFile");
            return;
        }

        #endregion

    }
}
