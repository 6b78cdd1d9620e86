using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.Database
{
    /// <summary>
    /// Creates the add-on's user-defined fields on standard business one tables, skipping any field
    /// that already exists, so running it again on a prepared database adds only what is missing.
    /// </summary>
    public class InstallUDFService
    {
        /// <summary>
        /// Field definitions to create when absent. The list is filled once in the constructor and
        /// never changes afterwards.
        /// </summary>
        private List<CustomFieldModel> ListCustomFieldInstall { get; set; }
        /// <summary>
        /// Field definitions for the update step. The list is always empty, so the update step does
        /// nothing.
        /// </summary>
        private List<CustomFieldModel> ListCustomFieldUpdate { get; set; }

        public InstallUDFService()
        {
            SetListCustomFieldInstall();
            SetListCustomFieldUpdate();
        }
        private void SetListCustomFieldInstall()
        {
            ListCustomFieldInstall = new List<CustomFieldModel>();
            //OWTQ WarehouseTransferRequest Dismass
            List<KeyValuePair<string, string>> lValidValues = new List<KeyValuePair<string, string>>();
            // A one-character flag on warehouse transfer request headers. Only "0" and "1" are
            // accepted, and new rows start at "0".
            var model = new CustomFieldModel
            {
                TableName = "OWTQ",
                Name = "Dismiss",
                Description = "Dismass Status",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 1,
                DefaultValue = "0",
            };
            // A fresh list is built for each field because the model holds the list reference.
            // Reusing and clearing a single list would change fields that were already queued.
            lValidValues = new List<KeyValuePair<string, string>>();
            lValidValues.Add(new KeyValuePair<string, string>("0", "No"));
            lValidValues.Add(new KeyValuePair<string, string>("1", "Yes"));
            model.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(model);

            // WTQ1 WarehouseTransferRequest ItemLine
            var modelWTQ1 = new CustomFieldModel
            {
                TableName = "WTQ1",
                Name = "ToBinCode",
                Description = "To Bin Code",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 32,
                DefaultValue = "",
            };
            // An empty list means no valid values are registered, so the field takes free text up
            // to its edit size.
            lValidValues = new List<KeyValuePair<string, string>>();
            modelWTQ1.ValidValuesMD = lValidValues;

            var modelWTQ2 = new CustomFieldModel
            {
                TableName = "WTQ1",
                Name = "FromBinCode",
                Description = "From Bin Code",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 32,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelWTQ2.ValidValuesMD = lValidValues;

            // These two are queued only after both are defined, so ToBinCode is created before
            // FromBinCode.
            ListCustomFieldInstall.Add(modelWTQ1);
            ListCustomFieldInstall.Add(modelWTQ2);

            var modelDRF1 = new CustomFieldModel
            {
                TableName = "DRF1",
                Name = "NoItmQtyDrf",
                Description = "Non Item Quantity in Draft",
                Type = BoFieldTypes.db_Float,
                SubType = BoFldSubTypes.st_Quantity,
                EditSize = 10,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelDRF1.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelDRF1);

            // Up Qty Definition
            var modelPOR1_20170922_01 = new CustomFieldModel
            {
                TableName = "POR1",
                Name = "UpQty",
                Description = "Item Up Quantity",
                Type = BoFieldTypes.db_Float,
                SubType = BoFldSubTypes.st_Quantity,
                EditSize = 10,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelPOR1_20170922_01.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelPOR1_20170922_01);

            // No SubType is set here, so the model's default is used. A default of "N" leaves
            // serialization off on existing and new items until someone enables it.
            var modelOITMSerialization = new CustomFieldModel
            {
                TableName = "OITM",
                Name = "CTSRSerialization",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 10,
                Description = "Serialization enabled"
            };

            lValidValues = new List<KeyValuePair<string, string>>();
            lValidValues.Add(new KeyValuePair<string, string>("Y", "Yes"));
            lValidValues.Add(new KeyValuePair<string, string>("N", "No"));
            modelOITMSerialization.ValidValuesMD = lValidValues;
            modelOITMSerialization.DefaultValue = "N";
            ListCustomFieldInstall.Add(modelOITMSerialization);

            // This uses the same Y/N pattern as the serialization flag, with catch weight off by
            // default.
            var modelOITMCatchWeight = new CustomFieldModel
            {
                TableName = "OITM",
                Name = "CTCatchWeight",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 10,
                Description = "Catch Weight Enabled"
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            lValidValues.Add(new KeyValuePair<string, string>("Y", "Yes"));
            lValidValues.Add(new KeyValuePair<string, string>("N", "No"));
            modelOITMCatchWeight.ValidValuesMD = lValidValues;
            modelOITMCatchWeight.DefaultValue = "N";
            ListCustomFieldInstall.Add(modelOITMCatchWeight);

            // CW Rest Qty Margin
            var modelOITM_20170822_01 = new CustomFieldModel
            {
                TableName = "OITM",
                Name = "CWRestQtyMargin",
                Description = "CW Rest Qty Margin",
                Type = BoFieldTypes.db_Float,
                SubType = BoFldSubTypes.st_Quantity,
                EditSize = 10,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelOITM_20170822_01.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelOITM_20170822_01);

            // DeliveryNote: Signature
            var modelODLNSignature = new CustomFieldModel
            {
                TableName = "ODLN",
                Name = "CTSignatureDoc",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_Image,
                EditSize = 256,
                Description = "Document Signature"
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelODLNSignature.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelODLNSignature);


            // Delivery notes: storage place WhsCode and BinCode
            var modelODLNWhsCode = new CustomFieldModel
            {
                TableName = "ODLN",
                Name = "CTSPWhsCode",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 8,
                Description = "Storage Place Warehouse"
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelODLNWhsCode.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelODLNWhsCode);

            var modelODLNBinCode = new CustomFieldModel
            {
                TableName = "ODLN",
                Name = "CTSPBinCode",
                Description = "Storage Place Bin Location",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 228,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelODLNBinCode.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelODLNBinCode);

            var modelOBTN = new CustomFieldModel
            {
                TableName = "OBTN",
                Name = "WMSStatus",
                Description = "WMS Status",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 1,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelOBTN.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelOBTN);

            var modelOINC = new CustomFieldModel
            {
                TableName = "OINC",
                Name = "WMSCode",
                Description = "Inventory Counting WMS Code",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 50,
                DefaultValue = "",
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelOINC.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelOINC);

            // PDN1 GRPO ItemLine
            var modelPDN1 = new CustomFieldModel
            {
                TableName = "PDN1",
                Name = "CTCWQty",
                Description = "CW Qty",
                Type = BoFieldTypes.db_Float,
                SubType = BoFldSubTypes.st_Quantity,
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelPDN1.ValidValuesMD = lValidValues;

            ListCustomFieldInstall.Add(modelPDN1);

            // These fields sit on delivery note package lines (DLN7). The code and its parent
            // share a 30-character limit, so a parent can hold any code.
            var modelDLN7SUCode = new CustomFieldModel
            {
                TableName = "DLN7",
                Name = "CTSUCode",
                Description = "SU",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 30
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelDLN7SUCode.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelDLN7SUCode);

            var modelDLN7SUParent = new CustomFieldModel
            {
                TableName = "DLN7",
                Name = "CTSUParent",
                Description = "SU Parent",
                Type = BoFieldTypes.db_Alpha,
                SubType = BoFldSubTypes.st_None,
                EditSize = 30
            };
            lValidValues = new List<KeyValuePair<string, string>>();
            modelDLN7SUParent.ValidValuesMD = lValidValues;
            ListCustomFieldInstall.Add(modelDLN7SUParent);
        }
        private void SetListCustomFieldUpdate()
        {
            ListCustomFieldUpdate = new List<CustomFieldModel>();
        }


        /// <summary>
        /// Stops at the first field that business one rejects. Fields added before the failure stay
        /// in the database, so a rerun resumes from the failed field because existing fields are
        /// skipped.
        /// </summary>
        private void CreateCustomFields(WMSConnection conn)
        {
            foreach (var el in ListCustomFieldInstall)
            {
                if (!UDFExist(conn, el.TableName, el.Name))
                {
                    // A new metadata object is created for each field, so settings and valid
                    // values from the previous field never carry over.
                    UserFieldsMD oUDF = conn.Company.GetBusinessObject(BoObjectTypes.oUserFields) as UserFieldsMD;
                    oUDF.TableName = el.TableName;
                    oUDF.Name = el.Name;
                    oUDF.Description = el.Description;

                    oUDF.Type = el.Type;
                    oUDF.SubType = el.SubType;
                    oUDF.EditSize = el.EditSize;
                    ValidValuesMD oUDFValidValues = oUDF.ValidValues;

                    // Each Add() commits the current value and moves to a new blank entry. An
                    // empty list therefore registers no valid values.
                    foreach (var el2 in el.ValidValuesMD)
                    {
                        oUDFValidValues.Value = el2.Key;
                        oUDFValidValues.Description = el2.Value;
                        oUDFValidValues.Add();
                    }

                    oUDF.DefaultValue = el.DefaultValue;
                    // A non-zero result means the add failed. The company's last error text is the
                    // only detail available, so it becomes the exception message.
                    if (oUDF.Add() != 0)
                    {
                        throw new Exception(conn.Company.GetLastErrorDescription());
                    }
                }
            }

        }
        private void UpdateCustomFields()
        {
            foreach (var el in ListCustomFieldUpdate)
            {
            }
        }
        /// <summary>
        /// Checks the field metadata table CUFD by table and alias. Single quotes are doubled so a
        /// quote inside a name cannot end the SQL string literal.
        /// </summary>
        private bool UDFExist(WMSConnection conn, string table, string name)
        {
            var sql = $"SELECT COUNT(*) FROM \"CUFD\" WHERE \"TableID\" = '{table?.Replace("'", "''")}' AND \"AliasID\" = '{name?.Replace("'", "''")}'";
            return conn.ExecuteScalar<int>(sql) > 0;
        }

        /// <summary>
        /// Fields are created before any update runs, so the update step can rely on every field in
        /// the install list being present.
        /// </summary>
        public void Execute(WMSConnection conn)
        {
            CreateCustomFields(conn);
            UpdateCustomFields();
        }
    }
}
