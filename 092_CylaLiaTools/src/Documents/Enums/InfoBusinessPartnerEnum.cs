/*
 * Selects a business-partner field, CardCode (value 0) or CardName (value 1), with display text.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum InfoBusinessPartnerEnum
    {
        [Description("Business Partner CardCode")]
        CardCode,

        [Description("Business Partner CardName")]
        CardName
    }
}
