/*
 * Carries the fields of a print request as typed properties and lets them be read or written by
 * property name through reflection. The constants hold external field names, and several of these
 * differ from the property names, for example "EmpID" against EmployeeCode and "DocumentKey"
 * against DocEntry. A constant's value therefore cannot always be used directly as an indexer key.
 */
using System.Reflection;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    public class RequestFields
    {
        public const string CompanyNameField = "CompanyDatabase";
        public const string PrinterNameField = "Printer";
        public const string TransactionTypeField = "TransactionType";
        public const string RequesterField = "Requester";
        public const string EmployeeCodeField = "EmpID";
        public const string UserSignField = "UserSign";
        public const string DocTypeField = "DocumentType";
        public const string DocEntryField = "DocumentKey";
        public const string DocLineField = "DocumentSubKey";
        public const string ItemCodeField = "ItemCode";
        public const string CardCodeField = "CardCode";
        public const string WeightField = "Weight";
        public const string DistNumberField = "DistNumber";
        public const string QuantityField = "Quantity";
        public const string HeaderField = "Header";
        public const string UoMField = "UoM";
        public const string WhsCodeField = "WhsCode";
        public const string BranchField = "Branch";

        public string CompanyName { get; set; }
        public string PrinterName { get; set; }
        public string TransactionType { get; set; }
        public string Requester { get; set; }
        public int EmployeeCode { get; set; }
        public int UserSign { get; set; }
        public string DocType { get; set; }
        public int DocEntry { get; set; }
        public int DocLine { get; set; }
        public string ItemCode { get; set; }
        public string CardCode { get; set; }
        public decimal Weight { get; set; }
        public string DistNumber { get; set; }
        public decimal Quantity { get; set; }
        public string Header { get; set; }
        public string UoM { get; set; }
        public string WhsCode { get; set; }
        public string Branch { get; set; }

        /// <summary>
        /// The lookup is case-sensitive and sees only public members, so "ItemCode" gives true and
        /// "itemcode" gives false.
        /// </summary>
        public bool IsProperty(string propertyName)
        {
            return this.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Get and set both look the property up by its exact name. For an unknown name such as
        /// "CompanyDatabase", GetProperty returns null and the next call throws
        /// NullReferenceException. Setting a value of the wrong type, such as a string into
        /// DocEntry, throws ArgumentException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
