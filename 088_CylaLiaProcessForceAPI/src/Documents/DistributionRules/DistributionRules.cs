/*
 * Exposes the keyed dimension sets held by a UDO bean and reports whether the company uses
 * multiple dimensions. ChildBeansList stays null until LoadUdoObject has run, so that call has to
 * come first.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System.Reflection;

namespace CylaLia.ProcessForce.API.Documents.DistributionRules
{
    internal class DistributionRules : IDistributionRules
    {
        public const int DimensionsNumber = 5;
        private Dictionary<string, IDimensions> childBeansList;
        public Dictionary<string, IDimensions> ChildBeansList
        {
            get
            {
                return this.childBeansList;
            }
        }

        public DistributionRules()
        {
        }
        public void LoadUdoObject(IUDOBean udoObject)
        {
            // Looks up DimensionsParams by reflection on the bean's runtime type. If no such
            // property exists, p is null and GetValue throws. The dictionary reference is stored,
            // not copied.
            PropertyInfo p = udoObject.GetType().GetProperty("DimensionsParams");
            this.childBeansList = (Dictionary<string, IDimensions>)p.GetValue(udoObject, null);
        }
        public static int UseMultiDimensions()
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OADM";
            queryManager.SetSimpleResultFields(new string[] { "UseMltDims" });
            // Reads UseMltDims from OADM and returns -1 when no row comes back, 0 when the flag is
            // Y, and 1 for any other value.
            using (CylaLia.Core.DI.Database.CTRecordset rec = queryManager.ExecuteSimpleParameters(""))
            {
                if (rec.RecordCount == 0)
                {
                    return -1;
                }
                if (rec.Fields.Item("UseMltDims").Value == "Y")
                {
                    return 0;
                }
                return 1;
            }
        }
    }
}
