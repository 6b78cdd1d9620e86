/*
 * Sorts a SAP Business One UI data source's rows by the integer value of one named column, editing
 * its XML form and loading it back.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using SAPbouiCOM;

namespace CylaLia.Core.DI.Database
{
    public static class DBDataSourcesExtensions
    {
        public static void SortDataSourceRows(this DBDataSource dbDataSource, string key)
        {
            try
            {
                var dbDataSourceName = key;

                var xml = XDocument.Parse(dbDataSource.GetAsXML());
                // If no cell carries that uid, nothing is reloaded.
                var IsPresent = xml.Descendants("uid").Where(x => x.Value == dbDataSourceName).Any();
                if (IsPresent)
                {
                    foreach (var element in xml.Root.Elements("rows"))
                    {
                        var rowxml = element.Elements("row");
                        // Stable ascending sort, so 3, 1, 2 becomes 1, 2, 3; a missing or
                        // non-integer cell makes the int cast throw.
                        var elements = rowxml.OrderBy(x => (int)x.Elements("cells").Elements("cell")
                        .Where(uid => uid.Element("uid").Value == dbDataSourceName)
                        .Select(val => val.Element("value")).FirstOrDefault()).ToArray();
                        element.ReplaceNodes(elements);
                    }
                    // Any exception before this point is swallowed below, which leaves the old
                    // rows in place.
                    dbDataSource.LoadFromXML(xml.ToString());
                }
            }
            catch (Exception)
            {
            }

        }
    }

}
