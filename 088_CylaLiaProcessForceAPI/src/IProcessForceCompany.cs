using CylaLia.ProcessForce.API.Configuration.Label;
namespace CylaLia.ProcessForce.API
{
    using CylaLia.Core.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
    using SAPbobsCOM;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Chooses how EndTransaction closes the open DI API transaction: Commit keeps the changes made
    /// since StartTransaction, Rollback discards them.
    /// </summary>
    public enum StopTransactionType
    {
        Commit, Rollback
    }

    /// <summary>
    /// CylaLia ProcessForce Company Interface.
    /// </summary>
    public interface IProcessForceCompany
    {
        /// <summary>
        /// Native DI API company object generator.
        /// </summary>
        Company SapCompany { get; }

        /// <summary>
        /// Setting UserName while Login to CylaLia ProcessForce Company.
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Setting Password while Login to CylaLia ProcessForce Company.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Setting Login Server while Login to CylaLia ProcessForce Company.
        /// </summary>
        string LicenseServer { get; set; }

        /// <summary>
        /// Setting Database Server while Login to CylaLia ProcessForce Company.
        /// </summary>
        string SQLServer { get; set; }

        /// <summary>
        /// Database User Name.
        /// </summary>
        string SQLUserName { get; set; }

        /// <summary>
        /// Setting SQL Password while Login to CylaLia ProcessForce Company.
        /// </summary>
        string SQLPassword { get; set; }

        /// <summary>
        /// Setting Database Name while Login to CylaLia ProcessForce Company.
        /// </summary>
        string Databasename { get; set; }

        /// <summary>
        /// Setting UseTrusted while Login to CylaLia ProcessForce Company.
        /// </summary>
        bool UseTrusted { get; set; }

        /// <summary>
        /// Setting DbServerType while Login to CylaLia ProcessForce Company.
        /// </summary>
        BoDataServerTypes DbServerType { get; set; }

        /// <summary>
        /// Getting Token while login to CylaLia ProcessForce Company.
        /// </summary>
        string Token { get; }

        /// <summary>
        /// Setting Language while Login to CylaLia ProcessForce Company.
        /// </summary>
        BoSuppLangs Language { get; set; }

        /// <summary>
        /// Determines whether there is open SAP transaction.
        /// </summary>
        bool InTransaction { get; }

        /// <summary>
        /// Determines whether Company is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Setting SLDAddress while Login to CylaLia ProcessForce Company.
        /// </summary>
        string SLDAddress { get; set; }

        /// <summary>
        /// Start SAP transaction.
        /// </summary>
        void StartTransaction();

        /// <summary>
        /// End SAP transaction with Commit or Rollback.
        /// </summary>
        /// <param name="type">Commit or Rollback enum for determining the type of Transaction finish.</param>
        void EndTransaction(StopTransactionType type);

        /// <summary>
        /// Determines whether DALT Layer is enabled.
        /// </summary>
        /// <returns>true, if DALT Layer is enabled, otherwise false.</returns>
        bool IsDaltaLayerEnabled();

        /// <summary>
        /// Recreate Native SAP DI API Company object and connect with the database.
        /// Trying to reconnect with Database.
        /// </summary>
        /// <returns>0 if process end with success, otherwise -1.</returns>
        int Reconnect();

        /// <summary>
        /// Creates Native SAP DI API Company object and connect with the database. For connect used setted longin details.
        /// </summary>
        /// <returns>0 if process end with success, otherwise -1.</returns>
        int Connect();

        /// <summary>
        /// Creates Native SAP DI API Company object and connect with the database. For connect used Token.
        /// </summary>
        /// <param name="Token">Token required for connecting with the database.</param>
        void Connect(string Token);

        /// <summary>
        /// Disconnects with database and clears native DI API object. 
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Generates SAP object based on type.
        /// </summary>
        /// <param name="objectType">Type of needed SAP object.</param>
        /// <returns>Generated SAP object.</returns>
        object CreateSapObject(BoObjectTypes objectType);

        /// <summary>
        /// Generates ProcessForce object based on type.
        /// </summary>
        /// <param name="documentType">Type of needed ProcessForce object.</param>
        /// <returns>Generated ProcessForce object.</returns>
        dynamic CreatePFObject(ObjectTypes documentType);

        /// <summary>
        /// Generates ProcessForce action based on type.
        /// </summary>
        /// <param name="actionType">Type of needed ProcessForce action.</param>
        /// <returns>Generated ProcessForce action.</returns>
        dynamic CreatePFAction(ActionType actionType);

        /// <summary>
        /// Generate Batch Number based on CylaLia Number Generation (CNG) for Manufacturing Orders, Goods Issue Based on Production Issue and Goods Receipt Based on Production Receipt.
        /// </summary>
        /// <param name="ItemCode">Assigned item for generating Batch Number in CylaLia Number Generation.</param>
        /// <param name="Classification">Ghost Status assigned in CylaLia Number Generation for current generation.</param>
        /// <returns>Generated Batch Number</returns>
        string GenerateBatchNumber(string ItemCode, string Classification);

        /// <summary>
        /// Generate Serial Number based on CylaLia Number Generation (CNG) for Manufacturing Orders, Goods Issue Based on Production Issue and Goods Receipt Based on Production Receipt.
        /// </summary>
        /// <param name="ItemCode">Assigned item for generating Batch Number in CylaLia Number Generation.</param>
        /// <param name="Classification">Ghost Status assigned in CylaLia Number Generation for current generation.</param>
        /// <param name="lotnumber">Output Lot Number.</param>
        /// <param name="manNumber">Output Manufacturer Serial Number.</param>
        string GenerateSerial(string ItemCode, string Classification, out string lotnumber, out string manNumber);

        /// <summary>
        /// Get Last Error Description in string format (used for integration in other languages).
        /// </summary>
        /// <returns>Error Description in string format.</returns>
        string getLastErrorDescription();

		/// <summary>
        /// Generate Quality Test Documents based on the information saved in Generic Settings
        /// </summary>
        /// <param name="DocumentType">Type of the Document for which Quality Test Documents have to be generated</param>
        /// <param name="DocEntry">DocEntry of the Document for which Quality Test Documents have to be generated</param>
        /// <returns>Result of Generation, whether successfull or failed. List of Generated Documents with numbers</returns>
        Result GenerateQCTestDocuments(string DocumentType, int DocEntry);
        /// <summary>
        /// Generate Quality Test Documents automatically based on the information saved in Generic Settings
        /// </summary>
        /// <param name="DocumentType">Type of the Document for which Quality Test Documents have to be generated</param>
        /// <param name="DocEntry">DocEntry of the Document for which Quality Test Documents have to be generated</param>
        /// <returns>Result of Generation, whether successfull or failed. List of Generated Documents with numbers</returns>
        Result GenerateAutoQCTestDocuments(string DocumentType, int DocEntry);
		
		/// <summary>
        /// Generate scheduled Maintenance Orders of due date 
        /// </summary>
        /// <param name="timeBased">if true then process will generate time based Maintenance Orders</param>
        /// <param name="meterBased">if true then process will generate meter based Maintenance Orders</param>
        /// <param name="companyDateTime">Generate Maintenance Orders these due dates are less or equald this date </param>
        /// <returns>Result of Generation, whether successfull or failed. List of Generated Documents with numbers</returns>
        Result GenerateScheduledMaintainanceOrders(bool timeBased, bool meterBased, DateTime companyDateTime);

        /// <summary>
        /// Generate scheduled Maintenance Orders of due date add it oa list of templates
        /// </summary>
        /// <param name="timeBased">if true then process will generate time based Maintenance Orders</param>
        /// <param name="meterBased">if true then process will generate meter based Maintenance Orders</param>
        /// <param name="companyDateTime">Generate Maintenance Orders these due dates are less or equald this date </param>
        /// <param name="pmScheduleCode">empty or specified </param>
        /// <param name="createdTemplates">output list of created templates</param>
        /// <returns>Result of Generation, whether successfull or failed. List of Generated Documents with numbers</returns>
        Result CreateScheduledMaintenanceOrderTemplates(bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode,out List<IMaintenanceOrder> createdTemplates);
        
        /// <summary>
        /// Get list of the missing batchs and serial numbers from goods issue based on production issu
        /// </summary>
        /// <param name="DocEntry"> document entry of goods issue based on production issue</param>
        /// <returns> Result of the process.</returns>
        Result RefillListOfMissingBatchesAndSerialNumbers(int DocEntry);

        /// <summary>
        /// Updates the standard price held in Item Costing for one item after the inventory
        /// revaluation document identified by DocEntry is posted, and returns a Result reporting
        /// success or failure.
        /// </summary>
        Result UpdateStandardPriceInItemCostingAfterInventoryRevaluation(int DocEntry, string ItemCode);

        /// <summary>
        /// Store configuration for Label Functionality
        /// </summary>
        ConfigurationLabelSettings labelSettings { get; set; }

        /// <summary>
        /// Generate batchs expire and 
        /// </summary>
        /// <param name="docEntry">document entry of goods issue /production receipt</param>
        /// <param name="objectType">42 or 60</param>
        Result GenerateAdditionalBatchDetails(int docEntry, int objectType);

        /// <summary>
        /// Restore Bills of Materials
        /// Process delate Item Costig and Rounting Network [on UDOs] and Supplementary Data [UDOs]
        /// </summary>
        /// <returns>Result - status whether process succeded or failed</returns>
        Result RestoreBillOfMaterials();

        /// <summary>
        /// Synchronize List of Bills of Materials basing on Bills of Materials
        /// </summary>
        /// <returns>SynchronizationResult - result of BOMs Synchronization</returns>
        [Obsolete("Please use method CylaLia.Core.Exceptions.Result SynchronizeBillOfMaterials(string bomCode, bool ignoreSettingInGS)")]
        SynchronizationResult SynchronizeBillOfMaterials(string bomCode);

        /// <summary>
        /// Synchronize List of Bills of Materials basing on Bills of Materials
        /// </summary>
        /// <returns>Result - result of BOMs Synchronization</returns>
        Result SynchronizeBillOfMaterials(string bomCode, bool ignoreSettingInGS);

        /// <summary>
        /// Copies item costs for the given items and warehouses from one cost category to another;
        /// this overload passes no resource costing flag.
        /// </summary>
        Result PerformRollOver(List<CylaLia.ProcessForce.API.Costing.Data.RollOverItem> items, List<string> warehouses, string fromCostCategory, string toCostCategory);

        /// <summary>
        /// Same roll over as the shorter overload, but rollOverResourceCosting also controls
        /// whether the dependent resource costs are rolled over.
        /// </summary>
        Result PerformRollOver(List<CylaLia.ProcessForce.API.Costing.Data.RollOverItem> items, List<string> warehouses, string fromCostCategory, string toCostCategory, bool rollOverResourceCosting);

        /// <summary>
        /// Method to enable quick sync of Manufacturing Orders
        /// </summary>
        Result SynchronizemanufacturingOrders();

        /// <summary>
        /// Method to enable quick sync of Manufacturing Orders
        /// </summary>
        Result SynchronizeManufacturingOrder(int docEntry);

        /// <summary>
        /// Run Roll Up Calculation Process by setting given input values
        /// </summary>
        Result RunRollUp(string itemCodeFrom, string itemCodeTo, List<String> costCategories, List<string> warehouses, bool isOverStructureEnabled, bool useFinalGoodBatchSize, bool useOwnCoproductsCosts, bool useOwnScrapCosts);

        /// <summary>
        /// Run Roll Over of Item Cost from one Cost Category to another by setting given input values and considering the dependencies in Resource Costing if it is enabled.
        /// </summary>
        /// <param name="sourceCostCategory">source category</param>
        /// <param name="destinationCostCategory">destination category</param>
        /// <param name="warehouses">warehouses</param>
        /// <param name="isResourceCostingRollOverEnabled">Resource Costing having dependency with the Item Costing, enable this when you want to Roll Over Resource Cost considering dependency as well.</param>
        CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.RollOverStatus RunRollOver(string itemCodeFrom, string itemCodeTo, string sourceCostCategory, string destinationCostCategory, List<string> warehouses, bool isResourceCostingRollOverEnabled);

        /// <summary>
        /// Restore Details of Items
        /// </summary>
        Result RestoreItemDetails(string token, string itemCode);
        
        /// <summary>
        /// Restore Item Costing
        /// </summary>
        Result RestoreItemCosting(string token);
        
        /// <summary>
        /// Synchronize Item Costing
        /// </summary>
        Result SynchronizeItemCosting(string token, string itemCode, string revisionCode = "", string newItemCode = "", string newRevisionCode = "");
    }
}
