/*
 * Holds a quality control test document as a UDO bean with eleven child collections, each reached
 * through a property that reads or replaces that collection's current row. The constructor
 * registers the child beans under their keys and maps each child table name to a key. It also
 * declares the user data sources and subscribes the value-change and row-delete handlers. Editing
 * certain header fields clears the fields that depend on them, and choosing a complaint appends
 * batch and serial number rows built from queries. Deleting an item property row or a test result
 * row first removes the business partner relations tied to that row's line number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        public bool ChangedFromUdo = false;
        bool _statusChanged = false;
        bool _testStatusChanged = false;
        bool _changeStatusToClose = false;


        string releaseBatchesOnQCTestPassString;
        string blockBatchesOnQCTestFailString;

        /// <summary>
        /// Each child property looks up its collection by key and works on CurrentChild only, so
        /// callers must position the row first with SetCurrentLine. The getter casts with "as", so
        /// it yields null when the current child is not of the expected interface type. A key
        /// missing from Childs makes the lookup throw KeyNotFoundException.
        /// </summary>
        public IQualityControlTestTestResults TestResults
        {
            get { return Childs["QctTsRMtx"].CurrentChild as IQualityControlTestTestResults; }
            set { Childs["QctTsRMtx"].CurrentChild = value; }
        }
        /// <summary>
        /// The same relation type backs two separate collections: this one is keyed to test result
        /// lines, and ItemPropertyBusinessPartnerRelations is keyed to item property lines.
        /// </summary>
        public IBusinessPartnerRelationsThridLevel TestResultBusinessPartnerRelations
        {
            get { return Childs["QctTsRBusPartMtx"].CurrentChild as IBusinessPartnerRelationsThridLevel; }
            set { Childs["QctTsRBusPartMtx"].CurrentChild = value; }
        }
        public IQualityControlTestBatches Batches
        {
            get { return Childs["QctBnMtx"].CurrentChild as IQualityControlTestBatches; }
            set { Childs["QctBnMtx"].CurrentChild = value; }
        }
        public IQualityControlTestSerialNumbers SerialNumbers
        {
            get { return Childs["QctSnMtx"].CurrentChild as IQualityControlTestSerialNumbers; }
            set { Childs["QctSnMtx"].CurrentChild = value; }
        }
        public IQualityControlTestDefects Defects
        {
            get { return Childs["QctDefMtx"].CurrentChild as IQualityControlTestDefects; }
            set { Childs["QctDefMtx"].CurrentChild = value; }
        }
        public IQualityControlTestResources Resources
        {
            get { return Childs["QctRscMtx"].CurrentChild as IQualityControlTestResources; }
            set { Childs["QctRscMtx"].CurrentChild = value; }
        }
        public IQualityControlTestItems Items
        {
            get { return Childs["QctItmMtx"].CurrentChild as IQualityControlTestItems; }
            set { Childs["QctItmMtx"].CurrentChild = value; }
        }
        public IQualityControlTestAttachments Attachments
        {
            get { return Childs["QctAttMtx"].CurrentChild as IQualityControlTestAttachments; }
            set { Childs["QctAttMtx"].CurrentChild = value; }
        }
        public IQualityControlTestItemProperties ItemProperties
        {
            get { return Childs["QctIPrMtx"].CurrentChild as IQualityControlTestItemProperties; }
            set { Childs["QctIPrMtx"].CurrentChild = value; }
        }
        public IBusinessPartnerRelationsThridLevel ItemPropertyBusinessPartnerRelations
        {
            get { return Childs["QctIPrBusPartMtx"].CurrentChild as IBusinessPartnerRelationsThridLevel; }
            set { Childs["QctIPrBusPartMtx"].CurrentChild = value; }
        }
        public IQualityControlTestMultipleTestResults MultipleTestResults
        {
            get { return Childs["QctMTRMtx"].CurrentChild as IQualityControlTestMultipleTestResults; }
            set { Childs["QctMTRMtx"].CurrentChild = value; }
        }

        string defaultPropertyTestStatus = "";

        public QualityControlTest2()
        {
            this.NewMechanism = true;
            this.UDOCode = "CT_PF_QCTest";
            this.TableName = "CT_PF_OQCT";
            this.DocumentType = UDOTypes.Document;

            // The keys added here must match the strings the properties above look up.
            // Dictionary.Add throws on a repeated key, so each collection can be registered only
            // once.
            this.Childs = new Dictionary<string, Core.ChildBeans>();
            this.Childs.Add("QctTsRMtx", new QualityControlTestTestResults(true, this));
            this.Childs.Add("QctBnMtx", new QualityControlTestBatches(true, this));
            this.Childs.Add("QctSnMtx", new QualityControlTestSerialNumbers(true, this));
            this.Childs.Add("QctDefMtx", new QualityControlTestDefects(true, this));
            this.Childs.Add("QctRscMtx", new QualityControlTestResources(true, this));
            this.Childs.Add("QctItmMtx", new QualityControlTestItems(true, this));
            this.Childs.Add("QctAttMtx", new QualityControlTestAttachments(true, this));
            this.Childs.Add("QctIPrMtx", new QualityControlTestItemProperties(true, this));
            this.Childs.Add("QctMTRMtx", new QualityControlTestMultipleTestResults(true, this));
            this.Childs.Add("QctIPrBusPartMtx", new Documents.BusinessPartnerRelations.BusinessPartnerRelationsThirdLevel(true, this));
            this.Childs.Add("QctTsRBusPartMtx", new Documents.BusinessPartnerRelations.BusinessPartnerRelationsThirdLevel(true, this));

            // Maps each child table, CT_PF_QCT1 to CT_PF_QCT11, to the Childs key that holds its
            // rows. Each of the eleven child keys appears exactly once.
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_QCT1", "QctTsRMtx");
            this.ChildDictionary.Add("CT_PF_QCT2", "QctBnMtx");
            this.ChildDictionary.Add("CT_PF_QCT3", "QctSnMtx");
            this.ChildDictionary.Add("CT_PF_QCT4", "QctDefMtx");
            this.ChildDictionary.Add("CT_PF_QCT5", "QctRscMtx");
            this.ChildDictionary.Add("CT_PF_QCT6", "QctItmMtx");
            this.ChildDictionary.Add("CT_PF_QCT7", "QctAttMtx");
            this.ChildDictionary.Add("CT_PF_QCT8", "QctIPrMtx");
            this.ChildDictionary.Add("CT_PF_QCT9", "QctMTRMtx");
            this.ChildDictionary.Add("CT_PF_QCT10", "QctIPrBusPartMtx");
            this.ChildDictionary.Add("CT_PF_QCT11", "QctTsRBusPartMtx");

            // Each user data source pairs a name with a short alias and a value type, which is
            // string except for the three declared as int.
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemUoM", "ItmUoMDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_UsedCount", "UsdCntDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TestProtocolTableCode", "TPrlTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ComplaintNo", "CmplNoDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ComplaintDocEntry", "CmplDEDs", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("DS_InspectorTableCode", "InspTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_NcmrInspectorTableCode", "NInsTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_NcmrTransactionDocNumber", "NcDNumDs", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("DS_NcmrTransactionSeries", "NcSerDs", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturingSeries", "TrMfSerDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturingDocNum", "TrMfDNmDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturingOperationTableCode", "TrMfOTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturingOperationName", "TrMfONmDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturingOperationStatus", "TrMfOStDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ComplaintDocNo", "CmplDnoDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ComplaintSeries", "CplSerDs", typeof(string)));

            // Both handlers are attached in the constructor, so they are active for every instance
            // from the moment it is created.
            this.ValueChanged += OnValueChanged;
            this.BeforeDeleteRow += new UDOBean.BeforeRowDeleted_del(QualityControlTest_BeforeDeleteRow);

        }
        /// <summary>
        /// Dispatches on the changed property name. Any property other than the five listed is
        /// ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnItemCodeChanged(sender, eventArgs);
                    break;
                case "U_TestProtocolNo":
                    OnTestProtocolNoChanged(sender, eventArgs);
                    break;
                case "U_TransType":
                    OnTransTypeChanged(sender, eventArgs);
                    break;
                case "U_MnfOrder":
                    OnMnfOrderChanged(sender, eventArgs);
                    break;
                case "U_ComplaintNo":
                    OnComplaintNoChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs before a child row is deleted. cancel is always set to false, so this handler never
        /// blocks a deletion. It positions the collection on the row being deleted so that
        /// U_LineNum is read from that row. It then deletes the relations linked to that line
        /// number.
        /// </summary>
        private void QualityControlTest_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                case "QctIPrMtx":
                    this.ItemProperties.SetCurrentLine(e.RowNumber);
                    BusinessPartnerRelationsHelper.DeleteRelations(this.ItemPropertyBusinessPartnerRelations, this.ItemProperties.U_LineNum);
                    break;
                case "QctTsRMtx":
                    TestResults.SetCurrentLine(e.RowNumber);
                    BusinessPartnerRelationsHelper.DeleteRelations(this.TestResultBusinessPartnerRelations, this.TestResults.U_LineNum);
                    break;
            }
        }
        /// <summary>
        /// Appends one batch row for each complaint batch and then one serial row for each serial
        /// found in OSRN. Rows are added to whatever rows already exist.
        /// </summary>
        private void OnComplaintNoChanged(object sender, EventArgs e)
        {
            var batches = GetComplaintBatches();
            foreach (var item in batches)
            {
                // Positions on the last row before filling in its fields and calling Add. Add must
                // return 1; any other value throws and stops the loop, but rows added before that
                // point stay in place.
                this.Batches.SetCurrentLine(this.Batches.Count - 1);
                this.Batches.U_Batch = item;

                if (this.Batches.Add() != 1)
                {
                    throw new Exception(String.Format("The {0} batch could not be added.", item));
                }
            }

            var serials = GetComplaintSerialNo();
            // Only serials that OSRN returns become keys in this dictionary, so a serial number
            // with no matching OSRN row is silently skipped.
            var serialsDict = GetSerialsProperties(serials);
            foreach (var item in serialsDict)
            {
                this.SerialNumbers.SetCurrentLine(this.SerialNumbers.Count - 1);
                this.SerialNumbers.U_SysNumber = item.Key;
                // The tuple order follows the SELECT column order: Item1 is MnfSerial, Item2 is
                // DistNumber, and Item3 is LotNumber.
                this.SerialNumbers.U_SuppSerial = item.Value.Item1;
                this.SerialNumbers.U_IntrSerial = item.Value.Item2;
                this.SerialNumbers.U_BatchId = item.Value.Item3;
                if (this.SerialNumbers.Add() != 1)
                {
                    // item is a KeyValuePair here, so the message shows it as "[key, value]" with
                    // the tuple written out.
                    throw new Exception(String.Format("The {0} serial could not be added.", item));
                }
            }

        }
        /// <summary>
        /// Fetches OSRN columns for the given system numbers in a single query and returns them
        /// keyed by SysNumber. Because the numbers are ints, the IN list contains only digits and
        /// commas. For example, serials [3, 7] produce "IN (3, 7)".
        /// </summary>
        Dictionary<int, Tuple<string, string, string>> GetSerialsProperties(List<int> serials)
        {
            Dictionary<int, Tuple<string, string, string>> output = new Dictionary<int, Tuple<string, string, string>>();
            // Returning early on an empty list avoids building an "IN ()" clause.
            if (serials.Count == 0)
            {
                return output;
            }
            QueryManager qm = new QueryManager();
            qm.CommandText = String.Format("SELECT \"SysNumber\", \"MnfSerial\", \"DistNumber\", \"LotNumber\" FROM OSRN WHERE \"SysNumber\" IN ({0})", String.Join(", ", serials));
            // The record set is disposed when this block exits, including on the early return when
            // no rows match.
            using (var rec = qm.Execute(Token))
            {
                var rc = rec.RecordCount;
                if (rc == 0)
                {
                    return output;
                }
                // Reads RecordCount rows, calling MoveNext after each one. If the query returns
                // the same SysNumber twice, Dictionary.Add throws.
                for (int i = 0; i < rc; i++)
                {
                    output.Add(rec.Fields.Item("SysNumber").Value, new Tuple<string, string, string>(rec.Fields.Item("MnfSerial").Value, rec.Fields.Item("DistNumber").Value, rec.Fields.Item("LotNumber").Value));

                    rec.MoveNext();
                }
                return output;
            }
        }
        /// <summary>
        /// A change of manufacturing order clears the operation code.
        /// </summary>
        private void OnMnfOrderChanged(object sender, EventArgs e)
        {
            this.U_MnfOprCode = "";
        }
        /// <summary>
        /// A change of transaction type resets the manufacturing order to 0 and clears the
        /// operation code.
        /// </summary>
        private void OnTransTypeChanged(object sender, EventArgs e)
        {
            this.U_MnfOrder = 0;
            this.U_MnfOprCode = "";
        }
        /// <summary>
        /// A change of item code clears the revision code and removes the batch and serial number
        /// rows, so no rows from the previous item remain.
        /// </summary>
        private void OnItemCodeChanged(object sender, EventArgs e)
        {
            this.U_RevCode = string.Empty;
            RemoveBatches();
            RemoveSerialNumbers();
        }
    }
}
