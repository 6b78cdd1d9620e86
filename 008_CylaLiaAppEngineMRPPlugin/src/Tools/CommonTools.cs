using System.Xml.Linq;

namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;

    public class CommonTools : ICommonTools
    {
        /// <summary>
        /// Object codes are kept as strings because not all of them are numeric.
        /// </summary>
        public const string PURCHASE_ORDER = "22";

        /// <summary>
		/// Purchase Request object code number.
		/// </summary>
		public const string PURCHASE_REQUEST = "1470000113";

        /// <summary>
		/// Purchase Quotation object code number.
		/// </summary>
		public const string PURCHASE_QUOTATION = "540000006";

        /// <summary>
		/// Inventory Transfer Request object code number.
		/// </summary>
		public const string INVENTORY_TRANSFER_REQUEST = "1250000001";

        /// <summary>
        /// Manufacturing Order object code number.
        /// </summary>
        public const string MANUFACTURING_ORDER = "CT_PF_ManufacOrd";


        /// <summary>
        /// Turns every "row" element, at any depth, into an ExpandoObject whose members are that
        /// row's child element names with their text values. If there are no rows, the list is
        /// empty.
        /// </summary>
        public object XmlToObject(string xml)
        {
            var dd = XDocument.Parse(xml);
            var list = new List<dynamic>();
            dd.Descendants("row").ToList().ForEach(row =>
            {
                IDictionary<string, object> ev = new ExpandoObject();


                row.Elements().ToList().ForEach(column =>
                {
                    // Two children with the same name in one row throw, because the dictionary
                    // rejects duplicate keys.
                    ev.Add(column.Name.LocalName, column.Value);
                });
                list.Add(ev);
            });

            return list;
        }
    }
}
