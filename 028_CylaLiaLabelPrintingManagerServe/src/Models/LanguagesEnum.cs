/*
 * Maps two languages to culture codes through Description attributes.
 */
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Models
{
    public enum LanguagesEnum
    {
        [Description("en-US")]
        English,

        [Description("pl-PL")]
        Polish,
    }
}
