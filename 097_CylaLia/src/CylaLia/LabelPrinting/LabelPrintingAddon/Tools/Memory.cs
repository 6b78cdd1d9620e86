/*
 * Helpers for releasing SAP Business One COM wrappers once the code is done with them. The field
 * reader copies a value out as a string before releasing the Field object it fetched.
 */
using System;
using System.Runtime.InteropServices;
using SAPbouiCOM;


namespace CylaLia.LabelPrinting.LabelPrintingAddon.Tools
{
    public class Memory
    {
        /// <summary>
        /// Only the string copy leaves this method; the Field wrapper is released before returning.
        /// </summary>
        public static string getStringValueSAPboobsCom(SAPbobsCOM.Fields fields, string fieldName)
        {
            SAPbobsCOM.Field fld = fields.Item(fieldName);
            var val = fld.Value.ToString();
            ReleaseComObject(fld);
            return val;
        }
        public static void ReleaseComObject(object ComObject)
        {
            // Null arguments and objects that are not COM wrappers are ignored.
            if (ComObject != null && Marshal.IsComObject(ComObject))
            {
                Marshal.ReleaseComObject(ComObject);
                Marshal.FinalReleaseComObject(ComObject);
                ComObject = null;

            }
        }
        /// <summary>
        /// Releases each COM object in the array and sets its slot to null. A caller that passes
        /// its own array sees those nulls afterwards.
        /// </summary>
        public static void ReleaseComObject(params object[] ComObject)
        {
            for (var i = 0; i < ComObject.Length; i++)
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
