/*
 * Database kinds. ToString gives the member name, such as "NotInstalled", not the Description
 * text.
 */
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Core.Database.Enumerations
{
    public enum DbTypeEnumeration
    {
        [Description("SQL")]
        SQL = 0,       
        [Description("HANA")]
        HANA,
        [Description("Not Installed")]
        NotInstalled
    }
}
