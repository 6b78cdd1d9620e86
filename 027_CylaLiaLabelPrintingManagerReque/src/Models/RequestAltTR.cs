/*
 * Wraps a RequestTR for editing in the view. FillRequestAltTR copies a request's fields into this
 * instance, the UI edits them, and GetRealModel copies them back into a fresh plain RequestTR.
 * Printers holds the selected printer group and mirrors its Description into the Printer string.
 * IDataErrorInfo is implemented so bindings can ask for validation, but every column reports no
 * error.
 */
using System.ComponentModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    public class RequestAltTR : RequestTR, IDataErrorInfo
    {
        private string error;
        private SAPGroupModel printers;

        /// <summary>
        /// Copies each listed field from tr onto this object. Printers is not touched, so only the
        /// Printer string reflects tr afterwards.
        /// </summary>
        public void FillRequestAltTR(RequestTR tr)
        {
            Branch = tr.Branch;
            CardCode = tr.CardCode;
            CompanyDatabase = tr.CompanyDatabase;
            DatabaseName = tr.DatabaseName;
            DateTime = tr.DateTime;
            DistNumber = tr.DistNumber;
            DocumentKey = tr.DocumentKey;
            DocumentSubKey = tr.DocumentSubKey;
            DocumentType = tr.DocumentType;
            EmpID = tr.EmpID;
            Header = tr.Header;
            ItemCode = tr.ItemCode;
            Quantity = tr.Quantity;
            Remarks = tr.Remarks;
            Requester = tr.Requester;
            TransactionType = tr.TransactionType;
            UoM = tr.UoM;
            UserSign = tr.UserSign;
            Weight = tr.Weight;
            WhsCode = tr.WhsCode;
            Printer = tr.Printer;
        }

        /// <summary>
        /// Returns a new RequestTR built from the same listed fields, not this instance, so the
        /// caller gets the plain base type for saving or passing on.
        /// </summary>
        public RequestTR GetRealModel()
        {
            var tr = new RequestTR
            {
                Branch = Branch,
                CardCode = CardCode,
                CompanyDatabase = CompanyDatabase,
                DatabaseName = DatabaseName,
                DateTime = DateTime,
                DistNumber = DistNumber,
                DocumentKey = DocumentKey,
                DocumentSubKey = DocumentSubKey,
                DocumentType = DocumentType,
                EmpID = EmpID,
                Header = Header,
                ItemCode = ItemCode,
                Quantity = Quantity,
                Remarks = Remarks,
                Requester = Requester,
                TransactionType = TransactionType,
                UoM = UoM,
                UserSign = UserSign,
                Weight = Weight,
                WhsCode = WhsCode,
                Printer = Printer,
            };

            return tr;
        }

        string IDataErrorInfo.this[string columnName]
        {
            // An empty string for every column means bindings never get a validation error from
            // this object.
            get { return ""; }
        }

        public string Error
        {
            get { return error; }
            set { error = value; }
        }

        public SAPGroupModel Printers
        {
            get { return printers; }
            // A group whose Description is X sets Printer to X right after the Printers change
            // notification. Null clears the selection but leaves Printer at its last value.
            set
            {
                printers = value;
                RaisePropertyChanged(nameof(Printers));
                if (value != null)
                    Printer = value.Description;
            }
        }
    }
}
