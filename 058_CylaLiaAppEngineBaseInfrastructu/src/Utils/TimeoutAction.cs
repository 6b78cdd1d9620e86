/*
 * Calls the function repeatedly with no pause, discarding each exception, and returns the first
 * successful result; once the millisecond budget passes, or if it is zero or negative, it returns
 * default(T).
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils
{
    public class TimeoutAction<T>
    {
        public T Run(Func<T> func, int totalMilliseconds)
        {
            var start = DateTime.UtcNow;
            while ((DateTime.UtcNow - start).TotalMilliseconds < totalMilliseconds)
            {
                try
                {
                    return func();
                }
                catch
                {
                }
            }

            return default(T);
        }
    }
}
