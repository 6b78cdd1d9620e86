/*
 * Releases the runtime wrappers of COM objects, either one at a time or as a list, and skips null
 * and non-COM arguments.
 */
using System.Runtime.InteropServices;

namespace CylaLia.Core.DI.Tools
{
    public class Memory
    {
        public static void ReleaseComObject(object ComObject)
        {
            {
                if (ComObject != null && Marshal.IsComObject(ComObject))
                {
                    Marshal.ReleaseComObject(ComObject);
                    // Drops the wrapper's reference count to zero, so the object is released
                    // however many references remain after the single decrement before it.
                    Marshal.FinalReleaseComObject(ComObject);
                    // Only clears the local parameter, and the caller's variable still holds the
                    // released wrapper.
                    ComObject = null;
                }
            }
        }

        public static void ReleaseComObject(params object[] ComObject)
        {
            {
                for (int i = 0; i < ComObject.Length; i++)
                    if (ComObject[i] != null && Marshal.IsComObject(ComObject[i]))
                    {
                        Marshal.ReleaseComObject(ComObject[i]);
                        Marshal.FinalReleaseComObject(ComObject[i]);
                        // Clears the array slot, so an array the caller passed directly will hold
                        // null there afterwards.
                        ComObject[i] = null;
                    }
            }
        }
    }
}
