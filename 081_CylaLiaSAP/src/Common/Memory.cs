using System;
using System.Runtime.InteropServices;

namespace CylaLia.SAP.Common
{
    /// <summary>
    /// Null input, and an object that is no COM object, is ignored.
    /// </summary>
    class Memory
    {
        /// <summary>
        /// Release COM Objects from memory
        /// </summary>
        public static void ReleaseCOMObject(object obj)
        {
            try
            {
                if (obj != null && Marshal.IsComObject(obj))
                {
                    Marshal.ReleaseComObject(obj);
                    // This clears only the local parameter; the caller's variable still points at
                    // the released wrapper.
                    obj = null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
