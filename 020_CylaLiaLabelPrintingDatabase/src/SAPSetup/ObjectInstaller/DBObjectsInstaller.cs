/*
 * Supplies the setup data a database installer works with: script texts for database objects and a
 * view, a fixed table of transaction types, and one add/update query record per transaction type.
 * Create picks an installer subclass from the type string "SQL" or "HANA". GetDBType is the hook
 * that steers GetDBObjectsFromStream and GetDBObjectsViewFromStream between their "HANA" and
 * non-"HANA" sources. Every virtual SAP_ method here returns an empty string, and
 * GetSAPRequestQueries calls each Add/Update pair to fill its records, so any override of those
 * methods decides the stored query text. GetTransactionTypes and GetSAPRequestQueries use the same
 * 41 transaction keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Database.Properties;
using Path = System.IO.Path;

namespace CylaLia.LabelPrinting.Database.SAPSetup.ObjectInstaller
{
    /// <summary>
    /// Base class for the per-database installers. Install, GetDBType and every SAP_ query method
    /// are virtual with empty results here, so an instance of this exact class yields empty query
    /// texts and non-"HANA" script sources.
    /// </summary>
    public class DBObjectsInstaller
    {
        public DBObjectsInstaller()
        {
            assembly = Assembly.GetExecutingAssembly();
        }
        Assembly assembly;

        /// <summary>The company the procedures and views are created in.</summary>
        public SapDbConnection connection;

        /// <summary>
        /// Does nothing in this class. Create never returns a plain DBObjectsInstaller, only one of
        /// the two subclasses or null.
        /// </summary>
        public virtual void Install(){}

        /// <summary>
        /// The empty string is never equal to "HANA", so code running with this base result always
        /// takes the non-"HANA" branches below and reads the SQL manifest resources and the SQL
        /// view text.
        /// </summary>
        protected virtual String GetDBType()
        {
            return string.Empty;
        }


        /// <summary>
        /// Maps the type string to an installer. The comparison is ordinal and case-sensitive, so
        /// "sql" or "Hana" falls through to null. A null type throws NullReferenceException at the
        /// first Equals call, because Equals is called on the argument itself.
        /// </summary>
        public static DBObjectsInstaller Create(String type)
        {
            if (type.Equals("SQL"))
            {
                return new SQLObjectsInstaller();
            }
            else if (type.Equals("HANA"))
            {
                return new HANAObjectsInstaller();
            }
            // Any other string, including the empty string, gives null, so callers must check the
            // result before calling Install.
            return null;

        }

        /// <summary>
        /// Returns object name to script text. The two branches build different key sets: "HANA"
        /// gives CreateTypeItems and SELECTPRINTTEMPLATE, everything else gives SelectRunParameters
        /// and SelectPrintTemplate. A caller that looks up a key must therefore know which database
        /// type it asked for.
        /// </summary>
        protected Dictionary<String, String> GetDBObjectsFromStream()
        {
            Dictionary<String, String> result = new Dictionary<string, string>();
            // Holds name-to-source pairs whose value means different things per branch: for "HANA"
            // it is the script text itself from Resources, for the other types it is the full
            // manifest resource name that still has to be read.
            Dictionary<String, String> nameStream =
                new Dictionary<string, string>();
            // GetDBType is virtual and is called twice, here and again below. Both calls must
            // agree for the keys and the value handling to match, which holds as long as an
            // override returns a fixed value.
            if (GetDBType().Equals("HANA"))
            {
                nameStream.Add("CreateTypeItems", Resources.CreateTypeItems);
                nameStream.Add("SELECTPRINTTEMPLATE", Resources.SelectPrintingTemplate);
            }
            else
            {
                // The manifest name must match the embedded resource name exactly, namespace path
                // included. If no resource has that name, GetManifestResourceStream returns null
                // and the StreamReader constructor below throws ArgumentNullException.
                nameStream.Add("SelectRunParameters",
                               "CylaLia.LabelPrinting.Database.SAPDBSetup.Objects.SQL.SelectRunParameters.sql");
                nameStream.Add("SelectPrintTemplate",
                               "CylaLia.LabelPrinting.Database.SAPDBSetup.Objects.SQL.SelectPrintingTemplate.sql");
            }
            // Uses the same test as above with the opposite sense, so the manifest names added in
            // the else branch above are the ones read here.
            if (!GetDBType().Equals("HANA"))
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                foreach (var item in nameStream)
                {
                    // Both using blocks dispose the reader and the stream after each script, even
                    // if ReadToEnd throws.
                    using (Stream stream = assembly.GetManifestResourceStream(item.Value))
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // ReadToEnd loads the whole script as one string. StreamReader detects
                            // a byte-order mark and otherwise reads the bytes as UTF-8.
                            String scriptText = reader.ReadToEnd();
                            // Dictionary.Add throws on a duplicate key. The keys come from the
                            // fixed nameStream set, so each appears once.
                            result.Add(item.Key, scriptText);
                        }

                    }
                }
            }
            else
            {
                // For "HANA" the Resources values are already script texts, so they are copied
                // across unchanged under the same keys.
                foreach (var item in nameStream)
                {
                    result.Add(item.Key, item.Value);
                }
            }
            return result;

        }


        /// <summary>
        /// Always returns exactly one entry, keyed "RequestsView"; only the text differs by
        /// database type. For example, GetDBType() returning "HANA" gives
        /// Resources.SAP_HANA_RequestsView, while "" or "SQL" gives Resources.SAP_SQL_RequestsView.
        /// </summary>
        protected Dictionary<String, String> GetDBObjectsViewFromStream()
        {
            Dictionary<String, String> result = new Dictionary<string, string>();
            Dictionary<String, String> nameStream =
                new Dictionary<string, string>();
            // Tests for not-"HANA" so that the base empty type, like "SQL", gets the SQL view
            // text.
            if (!GetDBType().Equals("HANA"))
            {
                result.Add("RequestsView", Resources.SAP_SQL_RequestsView);

            }
            else
            {
                result.Add("RequestsView", Resources.SAP_HANA_RequestsView);
            }
            return result;

        }


        /// <summary>
        /// This method and every other SAP_ Add/Update method below return string.Empty in this
        /// class. GetSAPRequestQueries copies their results straight into U_AddQuery and
        /// U_UpdateQuery, so without an override the stored query for that transaction is empty.
        /// </summary>
        public virtual string SAP_AddDeliveryNote()
        {
            return string.Empty;
        }

        public virtual string SAP_UpdateDeliveryNote()
        {
            return string.Empty;
        }

		/// <summary>
		/// Feeds the record for transaction type "20"; GetSAPRequestQueries places that record
		/// first in its list.
		/// </summary>
		public virtual string SAP_AddGoodsReceiptPO()
        {
            return string.Empty;
        }

        public virtual string SAP_UpdateGoodsReceiptPO()
        {
            return string.Empty;
        }

        public virtual string SAP_AddGoodsReturn()
        {
            return string.Empty;
        }

        public virtual string SAP_UpdateGoodsReturn()
        {
            return string.Empty;
        }

        /// <summary>
        /// SAP_AddReturn/SAP_UpdateReturn feed transaction "16", while
        /// SAP_AddGoodsReturn/SAP_UpdateGoodsReturn above feed "21". The names are close, so check
        /// the key in GetSAPRequestQueries before overriding one of them.
        /// </summary>
        public virtual string SAP_AddReturn()
        {
            return string.Empty;
        }

        public virtual string SAP_UpdateReturn()
        {
            return string.Empty;
        }

        public virtual string SAP_AddStockTransfer()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateStockTransfer()
        {
            return string.Empty;
        }

		public virtual string SAP_AddStockTransferRequest()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateStockTransferRequest()
        {
            return string.Empty;
        }

		public virtual string SAP_AddItemMasterData()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateItemMasterData()
        {
            return string.Empty;
        }

		public virtual string SAP_AddAdditionalBatch()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateAdditionalBatch()
        {
            return string.Empty;
        }


		public virtual string SAP_AddStorageUnit()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateStorageUnit()
        {
            return string.Empty;
        }

		public virtual string SAP_AddGoodsIssue()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateGoodsIssue()
        {
            return string.Empty;
        }

		public virtual string SAP_AddGoodsReceipt()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateGoodsReceipt()
        {
            return string.Empty;
        }

		public virtual string SAP_AddDraftGRPO()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateDraftGRPO()
        {
            return string.Empty;
        }
        
		/// <summary>
		/// From here the pairs cover the CT_WMS_ and CT_PF_ transaction keys; each method name
		/// embeds the key of the record it feeds, for example SAP_AddCT_PF_ROUTING for
		/// "CT_PF_ROUTING".
		/// </summary>
		public virtual string SAP_AddCT_WMS_ITEMINFODETAILS()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_ITEMINFODETAILS()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT()
        {
            return string.Empty;
        }
        
		public virtual string SAP_AddCT_WMS_BATCHSERIALINFOSAP()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_BATCHSERIALINFOSAP()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_WMS_SERIALINFOSAP()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_SERIALINFOSAP()
        {
            return string.Empty;
        }

		/// <summary>
		/// Update comes before Add for this pair and for OperTimeRec, but declaration order has no
		/// effect: GetSAPRequestQueries names each method explicitly.
		/// </summary>
		public virtual string SAP_UpdateCT_PF_PICKRECEIPT()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_PICKRECEIPT()
        {
            return string.Empty;
        }

		/// <summary>
		/// Feeds "CT_PF_OPERTIMEREC", the only record that GetSAPRequestQueries marks with
		/// U_UsedInSAP "0".
		/// </summary>
		public virtual string SAP_UpdateOperTimeRec()
        {
            return string.Empty;
        }

		public virtual string SAP_AddOperTimeRec()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_MANUFACORD()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_MANUFACORD()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_OBOMCODE()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_OBOMCODE()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_RESOURCE()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_RESOURCE()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_OPERATION()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_OPERATION()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_ROUTING()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_ROUTING()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_PICKORDER()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_PICKORDER()
        {
            return string.Empty;
        }

		public virtual string SAP_AddOWOR()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateOWOR()
        {
            return string.Empty;
        }

		public virtual string SAP_AddOWHS()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateOWHS()
        {
            return string.Empty;
        }

		/// <summary>
		/// Feeds the plain "156" record, not a key named after PickAndPack; the catch-weight
		/// variant "156_CatchWeight" uses SAP_Add156_CatchWeight/SAP_Update156_CatchWeight instead.
		/// </summary>
		public virtual string SAP_AddCT_WMS_PickAndPack()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_PickAndPack()
        {
            return string.Empty;
        }

		/// <summary>
		/// The _CatchWeight pairs each feed the key made by appending "_CatchWeight" to a base key,
		/// for example SAP_Add20_CatchWeight feeds "20_CatchWeight" alongside the plain "20" fed by
		/// SAP_AddGoodsReceiptPO.
		/// </summary>
		public virtual string SAP_Add20_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update20_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add59_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update59_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add16_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update16_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add21_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update21_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add67_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update67_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add60_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update60_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add15_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update15_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Add156_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_Update156_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_PICKORDER_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_PICKORDER_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_PF_PICKRECEIPT_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_PF_PICKRECEIPT_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_AddCT_WMS_SAPPRODUCTIONISSUE_CatchWeight()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateCT_WMS_SAPPRODUCTIONISSUE_CatchWeight()
        {
            return string.Empty;
        }

		/// <summary>
		/// Feeds "65051"; SAP_AddSAPReceiptFromProduction below feeds "65214". For both of these
		/// keys the transaction type list uses the same value for U_Name and U_FormType.
		/// </summary>
		public virtual string SAP_AddSerialNumberDetailsSAPWindow()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateSerialNumberDetailsSAPWindow()
        {
            return string.Empty;
        }

		public virtual string SAP_AddSAPReceiptFromProduction()
        {
            return string.Empty;
        }

		public virtual string SAP_UpdateSAPReceiptFromProduction()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a new fixed list of 41 entries on each call, so callers may change it freely.
        /// U_Name is the key that GetSAPRequestQueries uses as U_TransactionType, and each of the
        /// 41 names there has a matching entry here. U_Description is not unique: "Goods Receipt
        /// PO" and "Return" each appear twice, on a base entry and its _CatchWeight entry. Look
        /// entries up by U_Name.
        /// </summary>
        public List<TransactionTypesTR> GetTransactionTypes()
        {
            List<TransactionTypesTR> result = new List<TransactionTypesTR>();

            return new List<TransactionTypesTR> { new TransactionTypesTR()
            {
            // For numeric names U_FormType differs from U_Name ("15" pairs with "140"). The "112",
            // "65051", "65214" and every _CatchWeight entry repeat the name as the form type.
            // Several CT_ entries differ only in letter case, for example "CT_PF_MANUFACORD" with
            // "CT_PF_ManufacOrd", so any comparison against U_FormType must keep case.
            U_Name = "15",
            U_Description = "Delivery Note",
            U_FormType = "140"
			},
		    new TransactionTypesTR()
						    {
							    U_Name = "20",
							    U_Description = "Goods Receipt PO",
							    U_FormType = "143"
						    },
			 new TransactionTypesTR()
						    {
							    U_Name = "67",
							    U_Description = "Stock Transfer",
							    U_FormType = "940"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "1250000001",
							    U_Description = "Stock Transfer Request",
							    U_FormType = "1250000940"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "21",
							    U_Description = "Goods Return",
							    U_FormType = "182"
						    },
	         new TransactionTypesTR()
						    {
							    U_Name = "16",
							    U_Description = "Return",
							    U_FormType = "180"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "4",
							    U_Description = "Item Master Data",
							    U_FormType = "150"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_ADDITONALBATCH",
							    U_Description = "Additional Batch Details",
							    U_FormType = "CT_PF_AdtBtch"
						    },
						  new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_OPERTIMEREC",
							    U_Description = "Time Booking",
							    U_FormType = "CT_PF_OperTimeRec"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_OSTU",
							    U_Description = "Storage Unit",
							    U_FormType = "CT_WMS_OSTU"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "60",
							    U_Description = "Goods Issue",
							    U_FormType = "720"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "59",
							    U_Description = "Goods Receipt",
							    U_FormType = "721"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "112",
							    U_Description = "DraftGRPO",
							    U_FormType = "112"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_ITEMINFODETAILS",
							    U_Description = "WMS Item Info Details",
							    U_FormType = "CT_WMS_ITEMINFODETAILS"
						    },
						  new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_SAPPRODUCTIONRECEIPT",
							    U_Description = "WMS Sap Production Receipt",
							    U_FormType = "CT_WMS_SAPPRODUCTIONRECEIPT"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_BATCHSERIALINFOSAP",
							    U_Description = "WMS Batch Info",
							    U_FormType = "CT_WMS_BATCHSERIALINFOSAP"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_SERIALINFOSAP",
							    U_Description = "WMS Serial Info",
							    U_FormType = "CT_WMS_SERIALINFOSAP"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "156",
							    U_Description = "Pick and Pack",
							    U_FormType = "85"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_PICKRECEIPT",
							    U_Description = "CT PF Pick Receipt",
							    U_FormType = "CT_PF_PICKRECEIPT"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_MANUFACORD",
							    U_Description = "CT PF ManufacOrd",
							    U_FormType = "CT_PF_ManufacOrd"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_OBOMCODE",
							    U_Description = "CT PF OBOMCode",
							    U_FormType = "CT_PF_OBOMCode"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_RESOURCE",
							    U_Description = "CT PF Resource",
							    U_FormType = "CT_PF_Resource"
						    },
							 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_OPERATION",
							    U_Description = "CT PF Operation",
							    U_FormType = "CT_PF_Operation"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_ROUTING",
							    U_Description = "CT PF Routing",
							    U_FormType = "CT_PF_Routing"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_PICKORDER",
							    U_Description = "CT PF PickOrder",
							    U_FormType = "CT_PF_PickOrder"
						    },
							 new TransactionTypesTR()
						    {
							    U_Name = "202",
							    U_Description = "OWOR",
							    U_FormType = "65211"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "64",
							    U_Description = "OWHS",
							    U_FormType = "62"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "20_CatchWeight",
							    U_Description = "Goods Receipt PO",
							    U_FormType = "20_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "59_CatchWeight",
							    U_Description = "CW Goods Receipt",
							    U_FormType = "59_CatchWeight"
						    },
							 new TransactionTypesTR()
						    {
							    U_Name = "16_CatchWeight",
							    U_Description = "Return",
							    U_FormType = "16_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "21_CatchWeight",
							    U_Description = "CW Return PO",
							    U_FormType = "21_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "67_CatchWeight",
							    U_Description = "CW Stock Transfer",
							    U_FormType = "67_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "60_CatchWeight",
							    U_Description = "CW Goods Issue",
							    U_FormType = "60_CatchWeight"
						    },
							 new TransactionTypesTR()
						    {
							    U_Name = "15_CatchWeight",
							    U_Description = "CW Delivery",
							    U_FormType = "15_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "156_CatchWeight",
							    U_Description = "CW Pick And Pack",
							    U_FormType = "156_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_PICKORDER_CatchWeight",
							    U_Description = "CW PF Pick Order",
							    U_FormType = "CT_PF_PICKORDER_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_PF_PICKRECEIPT_CatchWeight",
							    U_Description = "CW PF Pick Receipt",
							    U_FormType = "CT_PF_PICKRECEIPT_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight",
							    U_Description = "CW SAP Production Receipt",
							    U_FormType = "CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "CT_WMS_SAPPRODUCTIONISSUE_CatchWeight",
							    U_Description = "CW SAP Production Issue",
							    U_FormType = "CT_WMS_SAPPRODUCTIONISSUE_CatchWeight"
						    },
						 new TransactionTypesTR()
						    {
							    U_Name = "65051",
							    U_Description = "Serial Number Details - SAP Window",
							    U_FormType = "65051"
						    },
							 new TransactionTypesTR()
						    {
							    U_Name = "65214",
							    U_Description = "SAP Receipt from Production",
							    U_FormType = "65214"
						    }};
        }

        /// <summary>
        /// Builds one record per transaction key by calling that key's virtual Add and Update
        /// methods, so the query texts come from the runtime type. For example, on a base instance
        /// the "20" record holds U_AddQuery "" and U_UpdateQuery "". The order here differs from
        /// GetTransactionTypes ("20" first here, "15" first there), so callers must pair records by
        /// key, not by position. It makes 41 records, one for each U_Name in GetTransactionTypes.
        /// </summary>
        public List<RequestQueriesTR> GetSAPRequestQueries()
        {
            List<RequestQueriesTR> result = new List<RequestQueriesTR>();


            // U_UsedInSAP is a string flag; every record sets "1" except "CT_PF_OPERTIMEREC",
            // which sets "0".
            RequestQueriesTR goodsReceiptPO = new RequestQueriesTR()
            {
                U_TransactionType = "20",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddGoodsReceiptPO(),
                U_UpdateQuery = SAP_UpdateGoodsReceiptPO()
            };
            result.Add(goodsReceiptPO);

            // "1250000001" must match the U_Name of the "Stock Transfer Request" entry exactly, as
            // both are plain strings.
            RequestQueriesTR stockTransferRequest = new RequestQueriesTR()
            {
                U_TransactionType = "1250000001",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddStockTransferRequest(),
                U_UpdateQuery = SAP_UpdateStockTransferRequest()
            };
            result.Add(stockTransferRequest);

            RequestQueriesTR stockTransfer = new RequestQueriesTR()
            {
                U_TransactionType = "67",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddStockTransfer(),
                U_UpdateQuery = SAP_UpdateStockTransfer()
            };
            result.Add(stockTransfer);

            // "21" takes the GoodsReturn pair; the record below for "16" takes the Return pair.
            RequestQueriesTR goodsReturn = new RequestQueriesTR()
            {
                U_TransactionType = "21",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddGoodsReturn(),
                U_UpdateQuery = SAP_UpdateGoodsReturn()
            };
            result.Add(goodsReturn);

            RequestQueriesTR goodsReturnAR = new RequestQueriesTR()
            {
                U_TransactionType = "16",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddReturn(),
                U_UpdateQuery = SAP_UpdateReturn()
            };
            result.Add(goodsReturnAR);

            RequestQueriesTR deliveryNote = new RequestQueriesTR()
            {
                U_TransactionType = "15",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddDeliveryNote(),
                U_UpdateQuery = SAP_UpdateDeliveryNote()
            };
            result.Add(deliveryNote);

            RequestQueriesTR itemDataMaster = new RequestQueriesTR()
            {
                U_TransactionType = "4",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddItemMasterData(),
                U_UpdateQuery = SAP_UpdateItemMasterData()
            };
            result.Add(itemDataMaster);

            RequestQueriesTR ctAdditionalBatch = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_ADDITONALBATCH",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddAdditionalBatch(),
                U_UpdateQuery = SAP_UpdateAdditionalBatch()
            };
            result.Add(ctAdditionalBatch);

            // This is the single record flagged "0", and it is the one for the key
            // "CT_PF_OPERTIMEREC".
            RequestQueriesTR ctTimeBooking = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_OPERTIMEREC",
                U_UsedInSAP = "0",
                U_AddQuery = SAP_AddOperTimeRec(),
                U_UpdateQuery = SAP_UpdateOperTimeRec()
            };
            result.Add(ctTimeBooking);

            RequestQueriesTR storageUnit = new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_OSTU",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddStorageUnit(),
                U_UpdateQuery = SAP_UpdateStorageUnit()
            };
            result.Add(storageUnit);

            RequestQueriesTR goodsIssue = new RequestQueriesTR()
            {
                U_TransactionType = "60",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddGoodsIssue(),
                U_UpdateQuery = SAP_UpdateGoodsIssue()
            };
            result.Add(goodsIssue);

            RequestQueriesTR goodsReceipt = new RequestQueriesTR()
            {
                U_TransactionType = "59",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddGoodsReceipt(),
                U_UpdateQuery = SAP_UpdateGoodsReceipt()
            };
            result.Add(goodsReceipt);

            RequestQueriesTR draftGRPO = new RequestQueriesTR()
            {
                U_TransactionType = "112",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddDraftGRPO(),
                U_UpdateQuery = SAP_UpdateDraftGRPO()
            };
            result.Add(draftGRPO);

            // "65051" is also the U_FormType of its transaction type entry, so the key matches
            // under either field.
            RequestQueriesTR seruialNumberDetailsSAPWindow = new RequestQueriesTR()
            {
                U_TransactionType = "65051",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddSerialNumberDetailsSAPWindow(),
                U_UpdateQuery = SAP_UpdateSerialNumberDetailsSAPWindow()
            };
            result.Add(seruialNumberDetailsSAPWindow);

            //WMS:

            RequestQueriesTR wmsItemInfoDetails = new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_ITEMINFODETAILS",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_ITEMINFODETAILS(),
                U_UpdateQuery = SAP_UpdateCT_WMS_ITEMINFODETAILS()
            };
            result.Add(wmsItemInfoDetails);

            RequestQueriesTR wmsProductionReceipt = new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_SAPPRODUCTIONRECEIPT",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT(),
                U_UpdateQuery = SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT()
            };
            result.Add(wmsProductionReceipt);

            RequestQueriesTR wmsBatchInfo = new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_BATCHSERIALINFOSAP",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_BATCHSERIALINFOSAP(),
                U_UpdateQuery = SAP_UpdateCT_WMS_BATCHSERIALINFOSAP()
            };
            result.Add(wmsBatchInfo);

            RequestQueriesTR wmsSerialInfo = new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_SERIALINFOSAP",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_SERIALINFOSAP(),
                U_UpdateQuery = SAP_UpdateCT_WMS_SERIALINFOSAP()
            };
            result.Add(wmsSerialInfo);

            // The "156" record calls the PickAndPack pair even though its key is numeric; its
            // U_FormType in the transaction list is "85".
            RequestQueriesTR wmsPickAndPack = new RequestQueriesTR()
            {
                U_TransactionType = "156",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_PickAndPack(),
                U_UpdateQuery = SAP_UpdateCT_WMS_PickAndPack()
            };
            result.Add(wmsPickAndPack);

            //PF:

            RequestQueriesTR ctPickReceipt = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_PICKRECEIPT",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_PICKRECEIPT(),
                U_UpdateQuery = SAP_UpdateCT_PF_PICKRECEIPT()
            };
            result.Add(ctPickReceipt);

            RequestQueriesTR ctManufacOrd = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_MANUFACORD",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_MANUFACORD(),
                U_UpdateQuery = SAP_UpdateCT_PF_MANUFACORD()
            };
            result.Add(ctManufacOrd);

            RequestQueriesTR ctObmCode = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_OBOMCODE",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_OBOMCODE(),
                U_UpdateQuery = SAP_UpdateCT_PF_OBOMCODE()
            };
            result.Add(ctObmCode);

            RequestQueriesTR ctResource = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_RESOURCE",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_RESOURCE(),
                U_UpdateQuery = SAP_UpdateCT_PF_RESOURCE()
            };
            result.Add(ctResource);

            RequestQueriesTR ctOperation = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_OPERATION",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_OPERATION(),
                U_UpdateQuery = SAP_UpdateCT_PF_OPERATION()
            };
            result.Add(ctOperation);

            // This record is for "CT_PF_ROUTING" and takes the ROUTING pair.
            RequestQueriesTR ctPackaging = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_ROUTING",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_ROUTING(),
                U_UpdateQuery = SAP_UpdateCT_PF_ROUTING()
            };
            result.Add(ctPackaging);

            RequestQueriesTR ctPickOrder = new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_PICKORDER",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_PICKORDER(),
                U_UpdateQuery = SAP_UpdateCT_PF_PICKORDER()
            };
            result.Add(ctPickOrder);
            // The remaining records are added without named locals. Each still pairs one key with
            // its own Add/Update methods, starting with "202" and the OWOR pair.
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "202",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddOWOR(),
                U_UpdateQuery = SAP_UpdateOWOR()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "64",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddOWHS(),
                U_UpdateQuery = SAP_UpdateOWHS()
            });
            // This starts the twelve _CatchWeight records, one per _CatchWeight entry in
            // GetTransactionTypes, each set to U_UsedInSAP "1".
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "20_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add20_CatchWeight(),
                U_UpdateQuery = SAP_Update20_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "59_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add59_CatchWeight(),
                U_UpdateQuery = SAP_Update59_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "16_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add16_CatchWeight(),
                U_UpdateQuery = SAP_Update16_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "21_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add21_CatchWeight(),
                U_UpdateQuery = SAP_Update21_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "67_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add67_CatchWeight(),
                U_UpdateQuery = SAP_Update67_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "60_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add60_CatchWeight(),
                U_UpdateQuery = SAP_Update60_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "15_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add15_CatchWeight(),
                U_UpdateQuery = SAP_Update15_CatchWeight()
            });
            // "156_CatchWeight" is fed by its own pair, separate from the PickAndPack pair used
            // for "156".
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "156_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_Add156_CatchWeight(),
                U_UpdateQuery = SAP_Update156_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_PICKORDER_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_PICKORDER_CatchWeight(),
                U_UpdateQuery = SAP_UpdateCT_PF_PICKORDER_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "CT_PF_PICKRECEIPT_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_PF_PICKRECEIPT_CatchWeight(),
                U_UpdateQuery = SAP_UpdateCT_PF_PICKRECEIPT_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight(),
                U_UpdateQuery = SAP_UpdateCT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight()
            });
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "CT_WMS_SAPPRODUCTIONISSUE_CatchWeight",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddCT_WMS_SAPPRODUCTIONISSUE_CatchWeight(),
                U_UpdateQuery = SAP_UpdateCT_WMS_SAPPRODUCTIONISSUE_CatchWeight()
            });

            // "65214" comes last; it and "65051" are the only numeric keys added outside the main
            // group of numeric keys at the start.
            result.Add(new RequestQueriesTR()
            {
                U_TransactionType = "65214",
                U_UsedInSAP = "1",
                U_AddQuery = SAP_AddSAPReceiptFromProduction(),
                U_UpdateQuery = SAP_UpdateSAPReceiptFromProduction()
            });
            // Returns a new list on each call; the Add/Update methods run again each time, so an
            // override that builds its text dynamically is evaluated once per call.
            return result;


        }



    }
}
