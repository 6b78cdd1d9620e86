/*
 * Builds a CustomQueryModel that describes one configurable query of the PFPickReceipt
 * transaction, chosen by the query type passed in. A fresh model is created and AddBaseParameters
 * is run on it. A switch then fills in the columns the query must return, the column to bind on,
 * how many fields are available, and which runtime parameters the query may use. The filter
 * parameters and SQL text are not written here: each case loads them through
 * CustomQueryConfigReader.Manager using the connection, keyed by the transaction and query type
 * pair. The finished model is returned to the caller.
 */
namespace CylaLia.Base.CustomQuery.Configuration
{
    using System.Collections.Generic;
    using CylaLia.Connection;
    using CylaLia.Tools.CustomQuery;
    using CylaLia.Tools.CustomQuery.Configuration;
    using CylaLia.Tools.Documents;
    using CylaLia.Tools.ExtraFieldSQL;
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns a new model on every call. The conn argument is used only to read the stored
        /// filter parameters and SQL for the matching query type. Query types with no case below
        /// still return a model, but it holds only what AddBaseParameters set on it.
        /// </summary>
        public CustomQueryModel GetPFPickReceiptQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new instance per call means two callers never share or change each other's model
            // lists.
            CustomQueryModel rtn = new CustomQueryModel();

            // This runs before the switch, so whatever it sets is present whichever case matches,
            // including when none does.
            AddBaseParameters(rtn);

            // Every case sets the same group of members in the same order. When adding a case,
            // copy the whole pattern so that no member keeps its default.
            switch (queryType)
            {
                #region PickReceipt

                // Employee lookup: one required column, EmpID, which is also the bind field, and
                // only DocumentSeries as an extra parameter.
                case QueryTypeEnum.EmployeeList:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.EmployeeList;
                    // Each pair is a column name and a description of that column. BindField must
                    // name one of these keys, as "EmpID" does here.
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("EmpID",
                        "Employee Code"));

                    rtn.BindField = "EmpID";
                    rtn.CountAvailableFields = 4;
                    // Both config reads use the same transaction and query type as the case label.
                    // If they differ, the model gets the filters or SQL of another query.
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.EmployeeList);
                    rtn.AvailableParameters.Add(Parameters.DocumentSeries);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.EmployeeList);
                    // ResourceName is the only value that sets this case apart by name from the
                    // other lookups built here.
                    rtn.ResourceName = "EmployeeList";
                    break;
                // Document lookup whose required DocEntry column the description ties to
                // @CT_PF_OPOR, bound on DocEntry and exposed under the resource name
                // PFPickReceiptList.
                case QueryTypeEnum.BASECYLALIA_INVALUATION_18:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_INVALUATION_18;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry",
                        "DocEntry from @CT_PF_OPOR"));

                    rtn.BindField = "DocEntry";
                    rtn.CountAvailableFields = 4;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_INVALUATION_18);
                    rtn.AvailableParameters.Add(Parameters.DocumentSeries);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_INVALUATION_18);
                    rtn.ResourceName = "PFPickReceiptList";
                    break;
                // Same shape as the case above, but the description points DocEntry at @CT_PF_OMOR
                // and the resource name is PFMorList.
                case QueryTypeEnum.BASECYLALIA_INVALUATION_19:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_INVALUATION_19;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry",
                        "DocEntry from @CT_PF_OMOR"));

                    rtn.BindField = "DocEntry";
                    rtn.CountAvailableFields = 4;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_INVALUATION_19);
                    rtn.AvailableParameters.Add(Parameters.DocumentSeries);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_INVALUATION_19);
                    rtn.ResourceName = "PFMorList";
                    break;
                // Bin lookup with three required columns: AbsEntry (the bind field), BinCode and
                // OnHandQty. It has the longest list of available parameters in this method.
                case QueryTypeEnum.BASECYLALIA_BASE_2:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_BASE_2;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));

                    rtn.BindField = "AbsEntry";
                    rtn.CountAvailableFields = 4;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_BASE_2);
                    // Seven parameters in all: document series, pick order entry and line, MOR
                    // entry and line, warehouse and item. Together they let the stored SQL narrow
                    // bins to one line's warehouse and item.
                    rtn.AvailableParameters.Add(Parameters.DocumentSeries);
                    rtn.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    rtn.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    rtn.AvailableParameters.Add(Parameters.MorDocEntry);
                    rtn.AvailableParameters.Add(Parameters.MorLineNum);
                    rtn.AvailableParameters.Add(Parameters.WhsCode);
                    rtn.AvailableParameters.Add(Parameters.ItemCode);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_BASE_2);
                    rtn.ResourceName = "BinLocationListForWarehouse";
                    break;
                // Series lookup with two required columns, Series (bound) and SeriesName.
                // CountAvailableFields is 2 to match.
                case QueryTypeEnum.BASECYLALIA_BASE_96:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_BASE_96;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));

                    rtn.BindField = "Series";
                    rtn.CountAvailableFields = 2;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_BASE_96);
                    rtn.AvailableParameters.Add(Parameters.DocumentSeries);
                    // SeriesObjectCode is added only in this case, alongside DocumentSeries.
                    rtn.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_BASE_96);
                    rtn.ResourceName = "DocumentSeries";
                    break;

                // First bin location for an item that is not batch or serial managed. BindField is
                // never assigned in this case, so it keeps whatever value the model had after
                // AddBaseParameters.
                case QueryTypeEnum.BASECYLALIA_BASE_97:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_BASE_97;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    // One required column, BinCode, and a count of 1. Unlike the earlier cases,
                    // DocumentSeries is not offered, only warehouse and item.
                    rtn.CountAvailableFields = 1;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_BASE_97);
                    rtn.AvailableParameters.Add(Parameters.WhsCode);
                    rtn.AvailableParameters.Add(Parameters.ItemCode);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_BASE_97);
                    rtn.ResourceName = "FirstLocationForNonManagedItem";
                    break;
                // Batch-managed version of the first-location lookup: same single BinCode column
                // and no BindField, with three more parameters than the non-managed case.
                case QueryTypeEnum.BASECYLALIA_BASE_98:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_BASE_98;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    rtn.CountAvailableFields = 1;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_BASE_98);
                    rtn.AvailableParameters.Add(Parameters.WhsCode);
                    rtn.AvailableParameters.Add(Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch appear only in this
                    // case. They are available to the stored SQL for batch items, while the other
                    // first-location cases offer only WhsCode and ItemCode.
                    rtn.AvailableParameters.Add(Parameters.AllocUse);
                    rtn.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    rtn.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_BASE_98);
                    rtn.ResourceName = "FirstLocationForBatchManagedItem";
                    break;
                // Serial-managed version. Its parameters are the same as in the non-managed case
                // (WhsCode and ItemCode), and only the stored SQL and ResourceName differ.
                case QueryTypeEnum.BASECYLALIA_BASE_99:
                    rtn.TransactionWMS = TransactionWMS.PFPickReceipt;
                    rtn.QueryTypeEnum = QueryTypeEnum.BASECYLALIA_BASE_99;
                    rtn.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    rtn.CountAvailableFields = 1;
                    rtn.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn,
                                                                                                        TransactionWMS.PFPickReceipt,
                                                                                                        QueryTypeEnum.BASECYLALIA_BASE_99);
                    rtn.AvailableParameters.Add(Parameters.WhsCode);
                    rtn.AvailableParameters.Add(Parameters.ItemCode);
                    rtn.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                                                                                           TransactionWMS.PFPickReceipt,
                                                                                           QueryTypeEnum.BASECYLALIA_BASE_99);
                    rtn.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
                    #endregion
            }


            // The switch has no default branch, so an unmatched query type reaches this return
            // without an error. Callers need to check the model's contents rather than expect an
            // exception.
            return rtn;
        }
    }
}
