namespace CylaLia.ProcessForce.API.Utils.Extensions
{
    /// <summary>
    /// Checks over several strings at once.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// True when at least one of the values is neither null nor empty.
        /// </summary>
        internal static bool IsAnyDefinedAndNotEmpty(params string[] values)
        {
            foreach (string value in values)
            {
                if (!string.IsNullOrEmpty(value))
                    return true;
            }
            return false;
        }
    }
}
