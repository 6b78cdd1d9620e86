// Stand-in for SAP Business One's DI API (SAPbobsCOM): the batch number details service, which reads and updates
// a batch in SAP's batch table OBTN (by its AbsEntry); a property maps to SAP's column name, user fields (U_…) to
// their own columns. Batches are made by SAP's stock documents, not by this service (it has no Add).
using System;
using System.Collections.Generic;

namespace SAPbobsCOM
{
    /// <summary>Named with a leading "I", as IItems: the wrapper lookup drops it and finds "BatchNumberDetailsService".</summary>
    public partial class IBatchNumberDetailsService : StandInObject, BatchNumberDetailsService
    {
        private readonly Company company;

        internal IBatchNumberDetailsService(Company company) { this.company = company; }

        public dynamic GetDataInterface(BatchNumberDetailsServiceDataInterfaces enumMSDI) =>
            enumMSDI == BatchNumberDetailsServiceDataInterfaces.bndsBatchNumberDetailParams ? (object)new IBatchNumberDetailParams() : new IBatchNumberDetail(company);

        /// <summary>
        /// The XML methods throw in this stub, unlike the DI API, whose service data interfaces can
        /// be created from XML and written back to it.
        /// </summary>
        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");

        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");

        public BatchNumberDetail Get(BatchNumberDetailParams pIBatchNumberDetailParams)
        {
            var db = company.Database;
            var batch = db.TableExists("OBTN") ? Records.Select(db, "OBTN", "AbsEntry", pIBatchNumberDetailParams.DocEntry) : null;
            if (batch == null || batch.Rows.Count == 0) throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
            return new IBatchNumberDetail(company) { Values = IInventoryCountingsService.FromRow(batch.Rows[0], IBatchNumberDetail.Columns) };
        }

        public void Update(BatchNumberDetail pIBatchNumberDetail)
        {
            var row = IInventoryCountingsService.ToRow(((IBatchNumberDetail)pIBatchNumberDetail).Values, IBatchNumberDetail.Columns);
            if (!company.Database.TableExists("OBTN") || Records.Update(company.Database, "OBTN", row, "AbsEntry") == 0)
                throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
        }
    }

    public partial class IBatchNumberDetailParams : StandInObject, BatchNumberDetailParams
    {
        public int DocEntry { get => Get<int>("DocEntry"); set => Set("DocEntry", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IBatchNumberDetail : StandInObject, BatchNumberDetail
    {
        /// <summary>OBTN's columns of the properties.</summary>
        internal static readonly Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "DocEntry", "AbsEntry" }, { "ItemCode", "ItemCode" }, { "ItemDescription", "itemName" }, { "Status", "Status" },
            { "Batch", "DistNumber" }, { "BatchAttribute1", "MnfSerial" }, { "BatchAttribute2", "LotNumber" }, { "AdmissionDate", "InDate" },
            { "ManufacturingDate", "MnfDate" }, { "ExpirationDate", "ExpDate" }, { "Details", "Notes" }, { "SystemNumber", "SysNumber" },
        };

        private readonly Company company;

        internal IBatchNumberDetail(Company company) { this.company = company; }

        public int DocEntry => Get<int>("DocEntry");
        public string ItemCode => Get<string>("ItemCode");
        public string ItemDescription => Get<string>("ItemDescription");
        public BoDefaultBatchStatus Status { get => Get<BoDefaultBatchStatus>("Status"); set => Set("Status", value); }
        public string Batch => Get<string>("Batch");
        public string BatchAttribute1 { get => Get<string>("BatchAttribute1"); set => Set("BatchAttribute1", value); }
        public string BatchAttribute2 { get => Get<string>("BatchAttribute2"); set => Set("BatchAttribute2", value); }
        public DateTime AdmissionDate { get => Get<DateTime>("AdmissionDate"); set => Set("AdmissionDate", value); }
        public DateTime ManufacturingDate { get => Get<DateTime>("ManufacturingDate"); set => Set("ManufacturingDate", value); }
        public DateTime ExpirationDate { get => Get<DateTime>("ExpirationDate"); set => Set("ExpirationDate", value); }
        public string Details { get => Get<string>("Details"); set => Set("Details", value); }
        public int SystemNumber => Get<int>("SystemNumber");
        public Fields UserFields => new Fields(new RecordFields(company.Database, "OBTN", Values));
        /// <summary>
        /// These throw in this stub; in the DI API a batch detail reads and writes its values as
        /// XML.
        /// </summary>
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }
}
