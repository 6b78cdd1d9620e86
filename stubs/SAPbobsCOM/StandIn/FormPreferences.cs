// Stand-in for SAP Business One's DI API (SAPbobsCOM): the form preferences service, which reads and
// writes the column preferences of a form per user in SAP's table CPRF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace SAPbobsCOM
{
    public partial class CompanyService
    {
        public dynamic GetBusinessService(ServiceTypes enumServiceType)
        {
            switch (enumServiceType)
            {
                case ServiceTypes.FormPreferencesService: return new FormPreferencesService(company);
                case ServiceTypes.InventoryCountingsService: return new IInventoryCountingsService(company);
                case ServiceTypes.BatchNumberDetailsService: return new IBatchNumberDetailsService(company);
                case ServiceTypes.ActivitiesService: return new IActivitiesService(company);
                // Services not listed throw here, whereas the DI API offers every service type.
                default: throw NotOffered("GetBusinessService(" + enumServiceType + ")");
            }
        }
    }

    public partial class FormPreferencesService
    {
        private readonly Company company;

        internal FormPreferencesService(Company company) { this.company = company; }

        public dynamic GetDataInterface(FormPreferencesServiceDataInterfaces enumMSDI)
        {
            return enumMSDI == FormPreferencesServiceDataInterfaces.fpsdiColumnsPreferencesParams
                ? (object)new ColumnsPreferencesParams()
                : new ColumnsPreferences();
        }

        public ColumnsPreferences GetColumnsPreferences(ColumnsPreferencesParams pIColumnsPreferencesParams)
        {
            var result = new ColumnsPreferences();
            var rows = company.Database.Query("SELECT * FROM \"CPRF\" WHERE \"FormID\" = @p0 AND \"UserSign\" = @p1 ORDER BY \"ItemID\", \"Column\"",
                                              pIColumnsPreferencesParams.FormID ?? "", pIColumnsPreferencesParams.User);
            foreach (DataRow r in rows.Rows)
            {
                var c = result.Add();
                c.FormID = Convert.ToString(r["FormID"]);
                c.ItemNumber = Convert.ToString(r["ItemID"]);
                c.Column = Convert.ToString(r["Column"]);
                c.User = Convert.ToInt32(r["UserSign"]);
                c.Width = r["Width"] is DBNull ? 0 : Convert.ToInt32(r["Width"]);
                c.VisibleInForm = Metadata.YesNo(r["VisInForm"]);
                c.EditableInForm = Metadata.YesNo(r["EditableInForm"]);
            }
            return result;
        }

        public void UpdateColumnsPreferences(ColumnsPreferencesParams pIColumnsPreferencesParams, ColumnsPreferences pIColumnsPreferences)
        {
            var db = company.Database;
            db.Atomic(() =>
            {
                foreach (ColumnPreferences c in pIColumnsPreferences)
                    db.Execute("INSERT INTO \"CPRF\" (\"FormID\", \"ItemID\", \"Column\", \"UserSign\", \"VisInForm\", \"EditableInForm\", \"Width\") " +
                               "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) ON CONFLICT (\"FormID\", \"ItemID\", \"Column\", \"UserSign\") " +
                               "DO UPDATE SET \"VisInForm\" = EXCLUDED.\"VisInForm\", \"EditableInForm\" = EXCLUDED.\"EditableInForm\", \"Width\" = EXCLUDED.\"Width\"",
                               string.IsNullOrEmpty(c.FormID) ? pIColumnsPreferencesParams.FormID ?? "" : c.FormID, c.ItemNumber ?? "", c.Column ?? "",
                               c.User != 0 ? c.User : pIColumnsPreferencesParams.User,
                               Metadata.YesNo(c.VisibleInForm), Metadata.YesNo(c.EditableInForm), c.Width);
            });
        }
    }

    public partial class ColumnsPreferences
    {
        private readonly List<ColumnPreferences> items = new List<ColumnPreferences>();

        public int Count => items.Count;

        public ColumnPreferences Add()
        {
            var c = new ColumnPreferences();
            items.Add(c);
            return c;
        }

        public ColumnPreferences Item(object vtIndex) => items[Convert.ToInt32(vtIndex, CultureInfo.InvariantCulture)];

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
