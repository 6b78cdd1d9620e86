/*
 * Three actions with implicit values 0 to 2; NoAction is the default.
 */
namespace CylaLia.Core2.PrintLabels.Data
{
    public enum ActionEnum
    {
        NoAction,
        Add,
        OnChange
    }
}
