namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// Short casts from a bean's interface to its class.
    /// </summary>
    internal static class BeanExtensions
    {
        /// <summary>The bean as T, or null when it is no T.</summary>
        internal static T As<T>(this IUDOBean bean) where T : class
        {
            return bean as T;
        }

        /// <summary>The row as T, or null when it is no T.</summary>
        internal static T As<T>(this IUDOChildBean row) where T : class
        {
            return row as T;
        }
    }
}
