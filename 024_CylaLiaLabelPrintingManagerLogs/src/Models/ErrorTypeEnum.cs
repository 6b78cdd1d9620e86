/*
 * Two error kinds, each with a Description attribute holding its display text.
 */
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    public enum ErrorTypeEnum
    {
        [Description("Request")]
        Request,
        [Description("Normal")]
        Normal
    }
}
