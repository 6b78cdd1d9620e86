using System.ComponentModel;

namespace CylaLia.Base.PopUpOptions.Timer
{
    /// <summary>
    /// The values are implicit, running 0 to 7 in declaration order. Inserting or reordering
    /// members shifts every value after the change.
    /// </summary>
    public enum CheckPointTimerEnum
    {
        [Description("None")]
        None,
        [Description("Select base document")]
        SelectBaseDocument,
        [Description("Select Item on the list")]
        SelectItemOnTheList,
        [Description("Pick quantity to first line")]
        PickQuantityToFirstLine,
        [Description("Save document")]
        SaveDocument,
        [Description("Disabled")]
        Disabled,
        [Description("On SU")]
        OnSU,
        [Description("On SU with quantity")]
        OnSUWithQuantity
    }

}
