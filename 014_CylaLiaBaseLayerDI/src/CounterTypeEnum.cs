/*
 * Counter kind, user or employee, with ctUser as the zero default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CounterTypeEnum
    {
        ctUser = 0,

        ctEmployee = 1,
    }
}
