/*
 * Pairs a field name with a value, optionally tagged with a row.
 */
using SAPbouiCOM;


namespace CylaLia.Core.UI.Tools
{
    public class ChooseFromListValue
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        /// <summary>
        /// Only the three-argument constructor sets Row, and because it is private no outside code
        /// can read it.
        /// </summary>
        private int Row { get; set; }

        public ChooseFromListValue()
        {

        }

        public ChooseFromListValue(string fieldName, string fieldValue, int row)
        {
           FieldName = fieldName;
            FieldValue = fieldValue;
            Row = row;
        }
    }
}
