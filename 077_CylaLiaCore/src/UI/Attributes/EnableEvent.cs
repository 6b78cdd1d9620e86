/*
 * Attribute holding one form type string; the parameterless constructor sets it to an empty string
 * rather than leaving it null.
 */
namespace CylaLia.Core.UI.Attributes
{
    using System;

    public class EnableEvent : Attribute
    {
        public EnableEvent(string FrmTypeEx)
        {
            this.FormTypeEx = FrmTypeEx;
        }

        public EnableEvent()
        {
            this.FormTypeEx = string.Empty;
        }

        public string FormTypeEx { get; set; }
    }
}
