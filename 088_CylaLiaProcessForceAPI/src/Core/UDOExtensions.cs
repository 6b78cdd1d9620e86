/*
 * Gives any IUDOChildBean an IsRowFilled call by casting it with `as` to ChildBeans, so other
 * implementations become null.
 */
namespace CylaLia.ProcessForce.API.Core
{
    using PostSharp.Patterns.Diagnostics;
    public static class UDOExtensions
    {
        public static bool IsRowFilled(this IUDOChildBean bean)
        {
            return (bean as ChildBeans).IsRowFilled();
        }
    }
}
