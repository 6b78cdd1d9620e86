/*
 * Holds one transaction type as a code, a description and a form type, all set by the constructor
 * and still writable afterwards.
 */
namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    public class TransactionTypes
    {
        public string Code { get; set; }
        public string Description { get; set; }

        public string FormType { get; set; }

        public TransactionTypes(string code, string desc, string form) 
        {
            this.Code = code;
            this.Description = desc;
            this.FormType = form;

        }
    }
}
