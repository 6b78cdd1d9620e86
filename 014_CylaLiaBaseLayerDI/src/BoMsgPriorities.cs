/*
 * Message priority: low 0, normal 1, high 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoMsgPriorities
    {
        pr_Low = 0,
        pr_Normal = 1,
        pr_High = 2,
    }
}
