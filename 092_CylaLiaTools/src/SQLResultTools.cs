/*
 * Rewrites the "ExtraField" header of a business item so that each comma-separated part that
 * parses as a date is reformatted with the given format and separator. The parts are then joined
 * again with spaces. Callers reach it through a shared instance that is created on first access.
 */
using System;
using System.Linq;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Tools
{
   public class SQLResultTools
    {
        private static SQLResultTools _manager { get; set; }
        public static SQLResultTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SQLResultTools();
                }
                return _manager;
            }
        }
        public void ReplaceExtraFieldDataFormat(SimpleBusinessItem itm, string dateFormat, string dateSeparator)
        {
            if (itm.Header.Exists(prp => prp.Name.Equals("ExtraField")))
            {
                // Empty parts are dropped by the split, so for example "a,,b" becomes the two
                // parts "a" and "b", which are later joined as "a b".
                string[] list = ((string)(itm.Header["ExtraField"])).Split(new [] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < list.Count(); i++)
                {
                    DateTime outData;
                    // Parts that do not parse as a date keep their text unchanged.
                    if(DateTime.TryParse(list[i], out outData))
                    {
                        list[i] = outData.CTToShortDateString(dateFormat, dateSeparator);
                    }
                }

                itm.Header["ExtraField"] = string.Join(" ", list);
            }
        }
    }
}
