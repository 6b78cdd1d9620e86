/*
 * A plain document line (number, entry, item and quantity) with read-only properties that build
 * display text from those values for lists and pickers.
 */
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public class DocRepresentation
    {
        public int DocNum { get; set; }

        public int DocEntry { get; set; }

        /// <summary>
        /// DefaultValue does not set a value, so ItemCode and ItemName start as null until
        /// assigned.
        /// </summary>
        [DefaultValue("")]
        public string ItemCode { get; set; }

        [DefaultValue("")]
        public string ItemName { get; set; }

        [DefaultValue(0.0d)]
        public double Quantity { get; set; }

        public string Description
        {
            get
            {
                // An int's ToString is never empty, so only ItemCode and ItemName decide whether
                // text is produced.
                if (!string.IsNullOrEmpty(DocNum.ToString()) 
                    && !string.IsNullOrEmpty(ItemCode) 
                    && !string.IsNullOrEmpty(ItemName))
                {
                    // Example: DocNum 12, ItemCode "A1", ItemName "Bolt", Quantity 2.5 gives "12
                    // A1 - Bolt(2.5)"; the 0.## format drops trailing zeros, so 3.0 shows as "3".
                    return $"{DocNum} {ItemCode} - {ItemName}({Quantity:0.##})";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string MorDescription => $"{DocNum}   {ItemDescription}";

        /// <summary>
        /// Gives "A1 (Bolt)" when both parts are set, "A1" with no name, and an empty string
        /// whenever ItemCode is missing, even if a name exists.
        /// </summary>
        public string ItemDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(ItemCode))
                {
                    if (!string.IsNullOrEmpty(ItemName))
                    {
                        return $"{ItemCode} ({ItemName})";
                    }
                    else
                    {
                        return ItemCode;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
