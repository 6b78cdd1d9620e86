/*
 * Holds the same request fields as a property bag, but each property has exactly the name stored
 * in its field-name constant. A constant such as EmployeeCodeField ("EmpID") can therefore be
 * passed straight to the indexer. Lookups ignore case and consider only public instance members,
 * so "empid" and "EMPID" both reach EmpID.
 */
using System.Reflection;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    public class RequestRealFields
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

        public string CompanyDatabase { get; set; }
        public string Printer { get; set; }
        public string TransactionType { get; set; }
        public string Requester { get; set; }
        public int EmpID { get; set; }
        public int UserSign { get; set; }
        public string DocumentType { get; set; }
        public int DocumentKey { get; set; }
        public int DocumentSubKey { get; set; }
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
        /// Returns false for a name that matches no property. Because of IgnoreCase, two properties
        /// whose names differ only in case would make GetProperty throw AmbiguousMatchException. No
        /// such pair exists, and any property added later must keep that rule.
        /// </summary>
        public bool IsProperty(string propertyName)
        {
            return this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase) != null;
        }

        /// <summary>
        /// An unknown name makes GetProperty return null, and GetValue or SetValue then throws
        /// NullReferenceException. A value being set must already have the property's type, for
        /// example an int for DocumentKey or a decimal for Weight, because SetValue does not
        /// convert.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).SetValue(this, value, null); }
        }
    }
}
