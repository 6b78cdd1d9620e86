/*
 * Releases COM runtime callable wrappers. Non-COM and null arguments are ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public class Memory
    {
         public static void ReleaseComObject( Object ComObject)
        {
            if (ComObject != null && Marshal.IsComObject(ComObject))
            {
                Marshal.ReleaseComObject(ComObject);
                // FinalReleaseComObject drops the reference count to zero regardless of how many
                // references the first call left.
                Marshal.FinalReleaseComObject( ComObject);
                ComObject = null;
            }
        }
       /// <summary>
       /// Callers that pass an actual array see each released entry set to null in that array
       /// afterwards.
       /// </summary>
       public static void ReleaseComObject(params Object[] ComObject)
        {
            for (int i=0;i<ComObject.Length;i++)
            {
                if (ComObject[i] != null && Marshal.IsComObject(ComObject[i]))
                {
                    Marshal.ReleaseComObject(ComObject[i]);
                    Marshal.FinalReleaseComObject(ComObject[i]);
                    ComObject[i] = null;
                }
            }
        }
    }
}
