/*
 * Releases the runtime wrapper of a COM object, ignoring null and objects that are not COM
 * objects.
 */
using System.Runtime.InteropServices;
using NLog;

namespace CylaLia.Core.DI.Tools
{
    public class COMObjectTool
    {
        public static void ReleaseCOMObject(object oObject)
        {
            if (oObject != null)
            {
                // ReleaseComObject throws for non-COM objects, so this check guards it.
                if (Marshal.IsComObject(oObject))
                {
                    Marshal.ReleaseComObject(oObject);
                }
                oObject = null;
            }
        }

    }
}
