/*
 * What happens at transaction end: the whole SU is added, or only its items.
 */
namespace CylaLia.Base.SU
{
    public enum ActionAtTransactionEndEnum
    {
        AddSU = 0,
        AddOnlyItems = 1
    }
}
