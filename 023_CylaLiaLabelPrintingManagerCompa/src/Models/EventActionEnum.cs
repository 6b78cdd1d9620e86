/*
 * Lists three event actions. Each one carries a Description attribute equal to its own name.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using System.ComponentModel;

    public enum EventActionEnum
    {
        [Description("OnChange")]
        OnChange,
        [Description("Add")]
        Add,
        [Description("NoAction")]
        NoAction
    }
}
