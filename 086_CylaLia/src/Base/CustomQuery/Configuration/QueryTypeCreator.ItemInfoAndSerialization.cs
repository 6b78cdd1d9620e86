/*
 * Builds the custom query descriptors for the batch and serial info, item list, serialization
 * input and serialization verification screens, each returned as a fresh CustomQueryModel chosen
 * by a QueryTypeEnum value. Every method follows the same path: create the model, run
 * AddBaseParameters on it, then let one switch case set the transaction, required result columns,
 * bind field, available field count, extra parameters, resource name, and the filter parameters
 * and SQL text read through CustomQueryConfigReader.Manager. In each case the two reads use the
 * same transaction and query type that the case stores on the model, so the stored configuration
 * and the model describe the same query. A query type that matches no case in the called method
 * still yields a model, carrying only what the constructor and AddBaseParameters supplied.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using System.Collections.Generic;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns the model for one of the twelve batch and serial info query types. All twelve
        /// cases store TransactionWMS.ItemInfo and read their configuration under it. The caller
        /// must pass a type handled here. Types that belong to the other methods fall through the
        /// switch without an error and come back with no SQL, bind field or resource name set by
        /// this method.
        /// </summary>
        public CustomQueryModel GetBatchSerialInfoQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new model is created on every call, so a caller can change the returned model
            // without affecting later calls.
            CustomQueryModel model = new CustomQueryModel();

            // AddBaseParameters runs before the switch, so its parameters are present in every
            // returned model, including the model returned for an unmatched type.
            AddBaseParameters(model);
            switch (queryType)
            {
                // This is the combined batch and serial list, and it is the only case here that
                // adds four extra parameters.
                case QueryTypeEnum.ClientBatchInfoQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientBatchInfoQueryType;

                        // Each required field pairs a result column name the query must return
                        // with a description. Here the descriptions name both the batch and the
                        // serial source tables, so this one list covers batches and serial numbers
                        // together, which matches the BatchAndSerialInfoList resource set below.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN AND OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN AND OBTN"));
                        // The description says the Type column comes from the TypeBatch or
                        // TypeSerial parameter, and those two parameters are offered below
                        // together with their TypeTranslate counterparts.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Type", "Manage Type - parameter name TypeBatch or TypeSerial"));

                        // The bind field is AbsEntry, which is also listed as required, so a query
                        // that returns every required column also supplies the bind column.
                        model.BindField = "AbsEntry";
                        // CountAvailableFields differs by case. It is 6 here, 4 for the single
                        // batch or serial item lists and the full location lists, 1 for the short
                        // location lists, 0 for the detail views and 8 for serialization data for
                        // a batch.
                        model.CountAvailableFields = 6;
                        // Filter parameters and SQL text are read with the same ItemInfo
                        // transaction and query type stored on the model just above. If either
                        // value changes, both reads and both assignments must change together, or
                        // the model would carry the configuration of another query.
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.TypeBatch);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.TypeSerial);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.TypeTranslateBatch);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.TypeTranslateSerial);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoQueryType);
                        model.ResourceName = "BatchAndSerialInfoList";
                        break;
                    }
                // The batch item list has the same shape as the serial case below: one required
                // AbsEntry, a bind on AbsEntry, four available fields and the DistNumber
                // parameter. Only the source table in the description and the resource name
                // differ.
                case QueryTypeEnum.ClientBatchInfoItemQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientBatchInfoItemQueryType;

                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoItemQueryType);
                        // DistNumber is the only parameter this case adds beyond the base ones.
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoItemQueryType);
                        model.ResourceName = "BatchInfoItemList";
                        break;
                    }
                // The serial item list matches the batch item list above field for field, apart
                // from the table named in its description and its resource name.
                case QueryTypeEnum.ClientSerialInfoQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientSerialInfoQueryType;

                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoQueryType);
                        model.ResourceName = "SerialInfoItemList";
                        break;
                    }
                // The history details case declares no required columns and no available fields
                // (count 0), and it binds on DistNumber.
                case QueryTypeEnum.BatchInfoHistoryDetailsQuery:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoHistoryDetailsQuery;

                        model.BindField = "DistNumber";
                        model.CountAvailableFields = 0;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoHistoryDetailsQuery);
                        // BatchOrSerialAbsEntry is the single extra parameter in each of the seven
                        // cases from here through the serial locations case. Each of those queries
                        // is therefore given the entry of the selected batch or serial number.
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoHistoryDetailsQuery);
                        model.ResourceName = "BatchInfoDetailsList";
                        break;
                    }
                case QueryTypeEnum.BatchInfoHistoryShortLocationsQuery:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoHistoryShortLocationsQuery;

                        // This case and the next five cases use an empty BindField. The short
                        // location list also offers just one available field.
                        model.BindField = "";
                        model.CountAvailableFields = 1;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoHistoryShortLocationsQuery);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoHistoryShortLocationsQuery);
                        model.ResourceName = "BatchInfoShortLocationsQuery";
                        break;
                    }
                case QueryTypeEnum.ClientBatchInfoLocationsQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientBatchInfoLocationsQueryType;

                        // Location lists must return the location in Loc and its quantity in
                        // OnHandQty. The serial location case below repeats this pair with only
                        // the description changed.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "Location batch"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity on location"));

                        model.BindField = "";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoLocationsQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientBatchInfoLocationsQueryType);
                        model.ResourceName = "BatchInfoLocationsQuery";
                        break;
                    }
                // Catch weight boxes declare no required columns. They have only the entry
                // parameter and four available fields.
                case QueryTypeEnum.BatchInfoCatchWeightBox:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoCatchWeightBox;

                        model.BindField = "";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoCatchWeightBox);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.BatchInfoCatchWeightBox);
                        model.ResourceName = "BatchInfoCatchWeightBox";

                        break;
                    }
                case QueryTypeEnum.ClientSerialInfoDetailsQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientSerialInfoDetailsQueryType;

                        // Serial details require three dates and a status. With
                        // CountAvailableFields at 0, no further fields are offered.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("InDate", "Admission date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("MnfDate", "Manufacturing date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ExpDate", "Expiry date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Status", "Status"));

                        model.BindField = "";
                        model.CountAvailableFields = 0;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoDetailsQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoDetailsQueryType);
                        model.ResourceName = "SerialInfoDetailsList";
                        break;
                    }
                // The serial short location list matches the batch short location list: no
                // required columns, one available field and the entry parameter.
                case QueryTypeEnum.ClientSerialInfoShortLocationsQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientSerialInfoShortLocationsQueryType;

                        model.BindField = "";
                        model.CountAvailableFields = 1;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoShortLocationsQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoShortLocationsQueryType);
                        model.ResourceName = "SerialInfoShortLocationsQuery";
                        break;
                    }
                // The serial location list has the same required columns, count and parameter as
                // the batch location list.
                case QueryTypeEnum.ClientSerialInfoLocationsQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ClientSerialInfoLocationsQueryType;

                        model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "Location serial"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity on location"));

                        model.BindField = "";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoLocationsQueryType);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.ClientSerialInfoLocationsQueryType);
                        model.ResourceName = "SerialInfoLocationsQuery";
                        break;
                    }
                // Serialization data for a batch requires a Code column and binds on SerialCode.
                // It adds no parameters beyond the base ones and allows the most available fields
                // in this method, 8.
                case QueryTypeEnum.SerializationDataForBatch:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.SerializationDataForBatch;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Code", "Serialization Data code"));
                        model.BindField = "SerialCode";
                        model.CountAvailableFields = 8;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.SerializationDataForBatch);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.SerializationDataForBatch);
                        model.ResourceName = "SerializationDataForBatch";
                        break;
                    }
                // The details case declares nothing beyond its transaction, bind field and
                // configuration reads: no required columns, no extra parameters and no available
                // fields.
                case QueryTypeEnum.SerializationDataDetails:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfo;
                        model.QueryTypeEnum = QueryTypeEnum.SerializationDataDetails;
                        model.BindField = "SerialCode";
                        model.CountAvailableFields = 0;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfo, QueryTypeEnum.SerializationDataDetails);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfo, QueryTypeEnum.SerializationDataDetails);
                        model.ResourceName = "SerializationDataDetails";
                        break;
                    }
            }

            // The model is returned even when no case matched. A caller can tell this only from
            // the properties the case would otherwise have set, not from an exception.
            return model;
        }

        /// <summary>
        /// Returns the model for the item list or the item location list. Both are stored and read
        /// under TransactionWMS.ItemInfoList. Any other query type returns a model the switch left
        /// unchanged.
        /// </summary>
        public CustomQueryModel GetItemInfoQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();

            AddBaseParameters(model);
            switch (queryType)
            {
                case QueryTypeEnum.ItemsListWithQuantitiesQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfoList;
                        model.QueryTypeEnum = QueryTypeEnum.ItemsListWithQuantitiesQueryType;

                        // The item list requires only ItemCode and binds on it. It adds no
                        // parameters, so its query runs with the base parameters alone.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));

                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfoList, QueryTypeEnum.ItemsListWithQuantitiesQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfoList, QueryTypeEnum.ItemsListWithQuantitiesQueryType);
                        model.ResourceName = "ItemsListWithQuantities";
                        break;
                    }
                case QueryTypeEnum.ItemInfoLocationsListWithQuantitiesQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.ItemInfoList;
                        model.QueryTypeEnum = QueryTypeEnum.ItemInfoLocationsListWithQuantitiesQueryType;

                        // Location rows must return the warehouse, the bin code and the bin entry.
                        // The bind is BinCode rather than BinAbsEntry.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "WhsCode from OWHS"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode from OBIN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinAbsEntry", "BinAbs from OBIN"));

                        model.BindField = "BinCode";
                        model.CountAvailableFields = 6;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.ItemInfoList, QueryTypeEnum.ItemInfoLocationsListWithQuantitiesQueryType);
                        // ItemCode is the only extra parameter, so the location query can refer to
                        // a single item.
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.ItemInfoList, QueryTypeEnum.ItemInfoLocationsListWithQuantitiesQueryType);
                        model.ResourceName = "ItemInfoLocationsListWithQty";
                        break;
                    }
            }

            return model;
        }

        /// <summary>
        /// Returns the model for the lists and lookups of the serialization input screen, all under
        /// TransactionWMS.SerializationInputDoc. The three document lists each require DocEntry,
        /// bind on it and show four fields. They differ only in the source named in the description
        /// and in the resource name.
        /// </summary>
        public CustomQueryModel GetSerializationInputDocQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();

            AddBaseParameters(model);
            switch (queryType)
            {
                case QueryTypeEnum.PurchaseOrderListQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationInputDoc;
                        model.QueryTypeEnum = QueryTypeEnum.PurchaseOrderListQueryType;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OPOR"));

                        model.BindField = "DocEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.PurchaseOrderListQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.PurchaseOrderListQueryType);
                        model.ResourceName = "SerializationPurchaseOrderList";
                        break;
                    }
                case QueryTypeEnum.DeliveryDocListQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationInputDoc;
                        model.QueryTypeEnum = QueryTypeEnum.DeliveryDocListQueryType;

                        model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry Delivery Document"));

                        model.BindField = "DocEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.DeliveryDocListQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.DeliveryDocListQueryType);
                        model.ResourceName = "SerializationDeliveryList";
                        break;
                    }
                case QueryTypeEnum.InputDocListQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationInputDoc;
                        model.QueryTypeEnum = QueryTypeEnum.InputDocListQueryType;

                        // The resource name SerializationInputDocList is also used by the
                        // verification screen's input document list below, so both models point at
                        // the same resource.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_SR_OSDO"));

                        model.BindField = "DocEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.InputDocListQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.InputDocListQueryType);
                        model.ResourceName = "SerializationInputDocList";
                        break;
                    }
                // The item lookup for a new batch requires ItemCode and binds on it. It receives
                // the input document entry and the revision as parameters. The revision list below
                // keeps the document entry but takes ItemCode in place of Revision.
                case QueryTypeEnum.AddNewBatchSerializationItemQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationInputDoc;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewBatchSerializationItemQueryType;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SerialiationInputDocEntry);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.Revision);
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.AddNewBatchSerializationItemQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.AddNewBatchSerializationItemQueryType);
                        model.ResourceName = "AddNewBatchSerializationItemList";

                        break;
                    }
                case QueryTypeEnum.RevisionListQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationInputDoc;
                        model.QueryTypeEnum = QueryTypeEnum.RevisionListQueryType;

                        // Revisions must return RevisionCode, described as taken from U_Code in
                        // the named table, and the revision list binds on that column.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("RevisionCode", "U_Code from @CT_PF_IDT1"));
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SerialiationInputDocEntry);
                        model.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                        model.BindField = "RevisionCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.RevisionListQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationInputDoc, QueryTypeEnum.RevisionListQueryType);
                        model.ResourceName = "RevisionList";
                        break;
                    }
            }

            return model;
        }

        /// <summary>
        /// Returns the model for the verification screen's input document list. It is the only
        /// method here with an explicit default branch. Like the silent fall-through in the other
        /// methods, that branch leaves the model as AddBaseParameters produced it.
        /// </summary>
        public CustomQueryModel GetSerializationVerificationDocQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();

            AddBaseParameters(model);
            switch (queryType)
            {
                case QueryTypeEnum.SerializationVerificationDocInputDocListQueryType:
                    {
                        model.TransactionWMS = TransactionWMS.SerializationVerificationDoc;
                        model.QueryTypeEnum = QueryTypeEnum.SerializationVerificationDocInputDocListQueryType;
                        // This case requires and binds on DocEntry from the same table named in
                        // the input screen's document list, and it shares that list's resource
                        // name. It reads its filter parameters and SQL under
                        // SerializationVerificationDoc instead, so the two lists are configured
                        // under different keys.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_SR_OSDO"));

                        model.BindField = "DocEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationVerificationDoc, QueryTypeEnum.SerializationVerificationDocInputDocListQueryType);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationVerificationDoc, QueryTypeEnum.SerializationVerificationDocInputDocListQueryType);
                        model.ResourceName = "SerializationInputDocList";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return model;
        }
    }
}
