/*
 * Reads configured user-defined fields for one base document line by building and running a query.
 * Only the UDFPFPickReceiptLine transaction type is handled. Its field list comes from custom
 * configuration under the type's name, and Manager creates the shared instance lazily.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.Linq;
using static CylaLia.Tools.UDFConfigReader;

namespace CylaLia.Tools.UDF
{
    public class UDFLoading
    {
        private static UDFLoading _manager { get; set; }

        public static UDFLoading Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new UDFLoading();
                return _manager;
            }
        }

        public UDFLoading()
        {
        }

        public SimpleBusinessItem GetUDFBaseDocLine(WMSConnection conn, ConfigTransactionType transactionType, int docEntry, int docLineNum)
        {
            // Every other transaction type gets an empty item without touching the database.
            if (transactionType == ConfigTransactionType.UDFPFPickReceiptLine)
                return GetUDFPFPickReceiptLine(conn, transactionType, docEntry, docLineNum);

            return new SimpleBusinessItem();
        }

        private SimpleBusinessItem GetUDFPFPickReceiptLine(WMSConnection conn, ConfigTransactionType transactionType, int docEntry, int docLineNum)
        {
            string configValueUDFs = CustomConfigReader.Manager.ReadValue(transactionType.ToString());

            // Empty entries are dropped, so "Lot;;Qty;" yields two fields. An empty value yields
            // none and returns before any query.
            var listFromConfig = configValueUDFs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (listFromConfig.Count() == 0)
                return new SimpleBusinessItem();

            var sql = PreparingArgumentQuery(listFromConfig);
            sql += String.Format(String.Format(" FROM \"@CT_PF_PRE1\" WHERE \"DocEntry\" = {0} AND \"U_LineNum\" = {1} ",
                docEntry, docLineNum));

            return conn.ExecuteMultiFieldQuery(sql);
        }

        private static string PreparingArgumentQuery(string[] udfs)
        {
            string qry = "SELECT ";
            int counter = 1;
            int max = udfs.Count();
            foreach (string udf in udfs)
            {
                qry = String.Format("{0}\"U_{1}\" AS \"{1}\"", qry, udf);

                // The separator is skipped after the last name, so no trailing comma is left.
                if (counter != max)
                    qry = String.Format("{0}{1}", qry, ", ");
                counter++;
            }

            return qry;
        }
    }
}
