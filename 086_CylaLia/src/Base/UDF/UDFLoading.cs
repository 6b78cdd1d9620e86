/*
 * Reads the user-defined field values that are set up for one document line. For the one supported
 * transaction type, a config value named after that type holds a semicolon-separated list of field
 * names. Each name becomes a "U_"-prefixed column, aliased back to the bare name, in a SELECT on
 * "@CT_PF_PRE1". The SELECT is filtered by DocEntry and U_LineNum and run as a multi-field query.
 * Any other type, or an empty list, gives an empty item. One shared instance is reached through
 * Manager.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Linq;
using CylaLia.Tools.CustomConfig;

namespace CylaLia.Base.UDF
{
  public  class UDFLoading
    {
        private static UDFLoading _manager { get; set; }
        public static UDFLoading Manager
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (_manager == null)
                {
                    _manager = new UDFLoading();
                }
                return _manager;
            }
        }
      
      public  SimpleBusinessItem GetUDFBaseDocLine(WMSConnection conn, UDFConfigReader.ConfigTransactionType transactionType, int docEntry, int docLineNum)
        {
            // Only this transaction type is read; every other type gets an empty item, never null.
            if (transactionType == UDFConfigReader.ConfigTransactionType.UDFPFPickReceiptLine)
            {
                return GetUDFPFPickReceiptLine(conn, transactionType, docEntry, docLineNum);
            }
            return  new SimpleBusinessItem(); 
        }

      private SimpleBusinessItem GetUDFPFPickReceiptLine(WMSConnection conn, UDFConfigReader.ConfigTransactionType transactionType,int docEntry, int docLineNum)
      {
          ICustomConfigReaderDB config = CustomConfig.CustomConfigurationManager.GetReader(conn);
          // A value such as "Batch;Qty" gives ["Batch","Qty"]; RemoveEmptyEntries turns ";;" or ""
          // into no names at all.
          string[] tabUDF = config.ReadValue(transactionType.ToString()).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
          // Without this check the query would become "SELECT  FROM ...", which has no columns.
          if (tabUDF.Count() == 0)
          {
              return new SimpleBusinessItem();
          }
          string queryArgument = PreparingArgumentQuery(tabUDF);
          queryArgument += string.Format(string.Format(" FROM \"@CT_PF_PRE1\" WHERE \"DocEntry\" = {0} AND \"U_LineNum\" = {1} ", docEntry, docLineNum));
          return conn.ExecuteMultiFieldQuery(queryArgument);
      }

      private static string PreparingArgumentQuery(string[] udfs)
    {
          string queryArgument = "SELECT ";

          int it = 1;
          int countUDF = udfs.Count();
          foreach (var udf in udfs)
          {
              // For ["Batch","Qty"] the loop builds SELECT "U_Batch" AS "Batch", "U_Qty" AS "Qty",
              // so result fields carry the names without the prefix.
              queryArgument = string.Format("{0}\"{1}\" AS \"{2}\"", queryArgument,  "U_" + udf, udf);
              // The counter adds a comma after every name except the last.
              if(it!=countUDF)
                  queryArgument =  string.Format("{0}{1}", queryArgument, ", ");
              it++;
          }

          return queryArgument;
      }
    }
}
