/*
 * Releases objects by disposing those that implement IDisposable; null arguments are skipped, and
 * any other object throws NotImplementedException. The params overload applies this to each
 * argument in order.
 */
using System;

namespace CylaLia.Core2.DI.Tools
{
    public class Memory
    {
        public static void ReleaseComObject(object ComObject)
        {
            if (ComObject != null)
            {
                IDisposable disposable = ComObject as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                    disposable = null;
                }
                else
                    throw new NotImplementedException();
            }
        }
        public static void ReleaseComObject(params object[] ComObject)
        {
            for (int I = 0; I < ComObject.Length; I++)
            {
                // An exception on one element stops the loop, so later elements are not released.
                ReleaseComObject(ComObject[I]);
            }

        }

    }
}
