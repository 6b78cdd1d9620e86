/*
 * Reads item stock, commitment, group and lead-time figures through QueryManager's single-table
 * query. Each method names a table, one result column and the where columns, then passes the token
 * and values to ExecuteSimpleParameters in the same order as those columns. The first field of the
 * returned recordset is read and CleanMemory is called on it before returning. Warehouse figures
 * come from OITW keyed by item and warehouse, item-wide figures from OITM keyed by item, and group
 * codes from OITB keyed by group name.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns OnHand from the OITW row matching both keys; itemCode binds to ItemCode and
        /// warehouseCode to WhsCode only because they follow the order given to
        /// SetSimpleWhereFields.
        /// </summary>
        [Log,Log(AttributeExclude =false)]
        public static double GetItemOnHand(string token, String itemCode, string warehouseCode)
        {
            try
            {
                double retValue = 0;
                QueryManager OITW = new QueryManager();
                OITW.SimpleTableName = "OITW";
                OITW.SetSimpleResultFields(new string[] { "OnHand" });
                OITW.SetSimpleWhereFields(new string[] { "ItemCode", "WhsCode" });
                var retValueRec = OITW.ExecuteSimpleParameters(token, itemCode, warehouseCode);
                // With no matching row retValue stays 0, so a missing item and warehouse pair
                // reads as zero stock rather than as an error.
                if (retValueRec.RecordCount > 0)
                {
                    retValue = retValueRec.Fields.Item(0).Value;
                }
                retValueRec.CleanMemory();
                return retValue;
            }
            catch (Exception e)
            {
                // Rethrows with the same message and keeps the caught exception as InnerException.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Same lookup as GetItemOnHand but reads IsCommited, the committed quantity for one
        /// warehouse.
        /// </summary>
        [Log, Log(AttributeExclude = false)]
        public static double GetItemCommitedWhs(string token, String itemCode, string warehouseCode)
        {
            try
            {
                double retValue = 0;
                QueryManager OITW = new QueryManager();
                OITW.SimpleTableName = "OITW";
                OITW.SetSimpleResultFields(new string[] { "IsCommited" });
                OITW.SetSimpleWhereFields(new string[] { "ItemCode", "WhsCode" });
                var retValueRec = OITW.ExecuteSimpleParameters(token, itemCode, warehouseCode);
                if (retValueRec.RecordCount > 0)
                {
                    retValue = retValueRec.Fields.Item(0).Value;
                }
                retValueRec.CleanMemory();
                return retValue;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Stan zobowiązań 
        /// </summary>
        [Log, Log(AttributeExclude = false)]
        public static double GetItemCommitedAll(string token, String itemCode)
        {
            try
            {
                // The OITM query gives the item-wide figure, not a per-warehouse one; any failure
                // is rewrapped below just as in the warehouse methods.
                var retValue = GetItemCommitedAllFromDB(token, itemCode);
                return retValue;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Returns ItmsGrpCod of the OITB row whose ItmsGrpNam matches groupName, cast to int;
        /// unlike the OITW lookups there is no RecordCount check before reading the field.
        /// </summary>
        [Log, Log(AttributeExclude = false)]
        public static int GetItemGroupsCode(string token, String groupName)
        {
            QueryManager OITB = new QueryManager();
            OITB.SimpleTableName = "OITB";
            OITB.SetSimpleResultFields(new string[] { "ItmsGrpCod" });
            OITB.SetSimpleWhereFields(new string[] { "ItmsGrpNam" });
            var retValueRec = OITB.ExecuteSimpleParameters(token, groupName);
            int retValue = (int)retValueRec.Fields.Item(0).Value;


            retValueRec.CleanMemory();
            return retValue;
        }

        private static double GetItemCommitedAllFromDB(string token, string itemCode)
        {

            QueryManager OITM = new QueryManager();
            OITM.SimpleTableName = "OITM";
            OITM.SetSimpleResultFields(new string[] { "IsCommited" });
            OITM.SetSimpleWhereFields(new string[] { "ItemCode" });
            var retValueRec = OITM.ExecuteSimpleParameters(token, itemCode);
            // Reads the field by column name rather than index; with a single result column both
            // refer to the same value.
            double retValue = (double)retValueRec.Fields.Item("IsCommited").Value;
            retValueRec.CleanMemory();
            return retValue;
        }

        [Log, Log(AttributeExclude = false)]
        public static int GetItemLeadTime(string token, String itemCode)
        {
            // The public wrapper only adds the logging attributes around the query.
            int retValue = GetItemLeadTimeFromDB(token, itemCode);

            return retValue;
        }
        private static int GetItemLeadTimeFromDB(string token, string itemCode)
        {

            QueryManager OITM = new QueryManager();
            OITM.SimpleTableName = "OITM";
            OITM.SetSimpleResultFields(new string[] { "LeadTime" });
            OITM.SetSimpleWhereFields(new string[] { "ItemCode" });
            var ret = OITM.ExecuteSimpleParameters(token, itemCode);

            // An unknown item gives a lead time of 0, and the recordset is still released before
            // that early return.
            if (ret.RecordCount == 0)
            {
                ret.CleanMemory();
                return 0;
            }
            int retValue = ret.Fields.Item(0).Value;
            ret.CleanMemory();
            return retValue;
        }
    }

}
