/*
 * Holds a quality-control nonconformance document: header fields, display-only DS values, and
 * three child collections for defects, reasons and attachments, all stored through FieldDictionary
 * and Childs. The constructor declares the DS user data sources, registers the child collections
 * and subscribes to ValueChanged, so linking a QC test through U_QcTestNo replaces the coded
 * defect rows with that test's defect codes. FillAllUserDataSource fills the DS fields from
 * database queries. BeforeAdd and BeforeUpdate require a creator code and consistent status dates,
 * then copy U_NcmrNo onto the coded child rows. After a successful save, batch-detail records
 * linked to the QC test receive a QC action derived from U_PurItems or U_ManItems.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Core.Structures;
    using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
    using CylaLia.ProcessForce.API.Documents.QualityControl;
    using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;
    using CylaLia.ProcessForce.API.Queries.QualityControl;
    using CylaLia.ProcessForce.API.Tools;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Each scalar property reads and writes the FieldDictionary entry whose key is the same string
    /// as the property name, so a property and its key must be renamed together. The DS_ properties
    /// are declared as user data sources in the constructor and are filled by
    /// FillAllUserDataSource.
    /// </summary>
    internal class NcmrTransaction : UDOBean, INcmrTransaction
    {
        public string Canceled
        {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }

            set
            {
                FieldDictionary["Canceled"].Value = value;
            }
        }

        public System.DateTime CreateDate
        {
            get
            {
                return FieldDictionary["CreateDate"].Value;
            }

            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }

        /// <summary>
        /// CreateTime carries the TimeType attribute and CreateDate does not, although both are
        /// DateTime; UpdateTime and UpdateDate are paired the same way.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public System.DateTime CreateTime
        {
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }

            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }

        public string DataSource
        {
            get
            {
                return FieldDictionary["DataSource"].Value;
            }

            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }

        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }

            set
            {
                FieldDictionary["DocEntry"].Value = value;
            }
        }

        public int DocNum
        {
            get
            {
                return FieldDictionary["DocNum"].Value;
            }

            set
            {
                FieldDictionary["DocNum"].Value = value;
            }
        }

        /// <summary>
        /// FillAllUserDataSource fills this from U_NcmrCrtCode, and it is blank when U_NcmrCrtCode
        /// is empty.
        /// </summary>
        public string DS_NcmrCreatorTableCode
        {
            get
            {
                return FieldDictionary["DS_NcmrCreatorTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_NcmrCreatorTableCode"].Value = value;
            }
        }

        public int DS_QcTestComplaintNo
        {
            get
            {
                return FieldDictionary["DS_QcTestComplaintNo"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestComplaintNo"].Value = value;
            }
        }

        public int DS_QcTestComplaintNoDocEntry
        {
            get
            {
                return FieldDictionary["DS_QcTestComplaintNoDocEntry"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestComplaintNoDocEntry"].Value = value;
            }
        }

        public double DS_QcTestDefectQuantity
        {
            get
            {
                return FieldDictionary["DS_QcTestDefectQuantity"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestDefectQuantity"].Value = value;
            }
        }

        public string DS_QcTestDescription
        {
            get
            {
                return FieldDictionary["DS_QcTestDescription"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestDescription"].Value = value;
            }
        }

        public string DS_QcTestElectronicSignature
        {
            get
            {
                return FieldDictionary["DS_QcTestElectronicSignature"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestElectronicSignature"].Value = value;
            }
        }

        public string DS_QcTestInspectorCode
        {
            get
            {
                return FieldDictionary["DS_QcTestInspectorCode"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestInspectorCode"].Value = value;
            }
        }

        public string DS_QcTestInspectorTableCode
        {
            get
            {
                return FieldDictionary["DS_QcTestInspectorTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestInspectorTableCode"].Value = value;
            }
        }

        public string DS_QcTestProjectCode
        {
            get
            {
                return FieldDictionary["DS_QcTestProjectCode"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestProjectCode"].Value = value;
            }
        }

        public double DS_QcTestSampleSize
        {
            get
            {
                return FieldDictionary["DS_QcTestSampleSize"].Value;
            }

            set
            {
                FieldDictionary["DS_QcTestSampleSize"].Value = value;
            }
        }

        public string Handwrtten
        {
            get
            {
                return FieldDictionary["Handwrtten"].Value;
            }

            set
            {
                FieldDictionary["Handwrtten"].Value = value;
            }
        }

        public int Instance
        {
            get
            {
                return FieldDictionary["Instance"].Value;
            }

            set
            {
                FieldDictionary["Instance"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }

            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }

            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int Period
        {
            get
            {
                return FieldDictionary["Period"].Value;
            }

            set
            {
                FieldDictionary["Period"].Value = value;
            }
        }

        public int Series
        {
            get
            {
                return FieldDictionary["Series"].Value;
            }

            set
            {
                FieldDictionary["Series"].Value = value;
            }
        }

        public string Status
        {
            get
            {
                return FieldDictionary["Status"].Value;
            }

            set
            {
                FieldDictionary["Status"].Value = value;
            }
        }

        public string Transfered
        {
            get
            {
                return FieldDictionary["Transfered"].Value;
            }

            set
            {
                FieldDictionary["Transfered"].Value = value;
            }
        }

        public System.DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }

            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeType]
        public System.DateTime UpdateTime
        {
            get
            {
                return FieldDictionary["UpdateTime"].Value;
            }

            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }

        public int UserSign
        {
            get
            {
                return FieldDictionary["UserSign"].Value;
            }

            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }

        /// <summary>
        /// One of four status dates, with U_Created, U_Started and U_OnHold; ValidateStatusDates
        /// treats DateTime.MinValue as unset.
        /// </summary>
        public System.DateTime U_Closed
        {
            get
            {
                return FieldDictionary["U_Closed"].Value;
            }

            set
            {
                FieldDictionary["U_Closed"].Value = value;
            }
        }

        public string U_ContAction
        {
            get
            {
                return FieldDictionary["U_ContAction"].Value;
            }

            set
            {
                FieldDictionary["U_ContAction"].Value = value;
            }
        }

        public string U_CorrAction
        {
            get
            {
                return FieldDictionary["U_CorrAction"].Value;
            }

            set
            {
                FieldDictionary["U_CorrAction"].Value = value;
            }
        }

        public System.DateTime U_Created
        {
            get
            {
                return FieldDictionary["U_Created"].Value;
            }

            set
            {
                FieldDictionary["U_Created"].Value = value;
            }
        }

        /// <summary>
        /// GetAction reads this for batches whose procurement method is anything other than "B"; it
        /// recognises RW, DW, SC, WO and BR.
        /// </summary>
        public string U_ManItems
        {
            get
            {
                return FieldDictionary["U_ManItems"].Value;
            }

            set
            {
                FieldDictionary["U_ManItems"].Value = value;
            }
        }

        public string U_NcmrCrtCode
        {
            get
            {
                return FieldDictionary["U_NcmrCrtCode"].Value;
            }

            set
            {
                FieldDictionary["U_NcmrCrtCode"].Value = value;
            }
        }

        /// <summary>
        /// BeforeAdd assigns this from GetNextNcmrNo, and SetCollections copies it onto the coded
        /// defect and reason rows.
        /// </summary>
        public int U_NcmrNo
        {
            get
            {
                return FieldDictionary["U_NcmrNo"].Value;
            }

            set
            {
                FieldDictionary["U_NcmrNo"].Value = value;
            }
        }

        public string U_Notes
        {
            get
            {
                return FieldDictionary["U_Notes"].Value;
            }

            set
            {
                FieldDictionary["U_Notes"].Value = value;
            }
        }

        public System.DateTime U_OnHold
        {
            get
            {
                return FieldDictionary["U_OnHold"].Value;
            }

            set
            {
                FieldDictionary["U_OnHold"].Value = value;
            }
        }

        /// <summary>
        /// GetAction reads this only when the procurement method is "B"; it recognises GR, DW, WO
        /// and BR.
        /// </summary>
        public string U_PurItems
        {
            get
            {
                return FieldDictionary["U_PurItems"].Value;
            }

            set
            {
                FieldDictionary["U_PurItems"].Value = value;
            }
        }

        /// <summary>
        /// Zero means no linked QC test, and the lookups in this class then skip their work or
        /// blank their results. A change reported through ValueChanged under this name reaches
        /// OnQcTestNoChanged.
        /// </summary>
        public int U_QcTestNo
        {
            get
            {
                return FieldDictionary["U_QcTestNo"].Value;
            }

            set
            {
                FieldDictionary["U_QcTestNo"].Value = value;
            }
        }

        public string U_RecAction
        {
            get
            {
                return FieldDictionary["U_RecAction"].Value;
            }

            set
            {
                FieldDictionary["U_RecAction"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }

            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        public System.DateTime U_Started
        {
            get
            {
                return FieldDictionary["U_Started"].Value;
            }

            set
            {
                FieldDictionary["U_Started"].Value = value;
            }
        }

        /// <summary>
        /// In ValidateStatusDates, the codes CR, ST, OH and CL each require their matching date to
        /// be set; any other value requires no date.
        /// </summary>
        public string U_Status
        {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }

            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }

        /// <summary>
        /// Returns the child collection stored under NTrDefMtx. The as-cast yields null if that
        /// child does not implement the interface. Rows are reached through SetCurrentLine, so
        /// every loop in this class moves a shared cursor and leaves it on the last row visited.
        /// </summary>
        public INcmrTransactionDefects Defects
        {
            get
            {
                return Childs["NTrDefMtx"].CurrentChild as INcmrTransactionDefects;
            }
            set
            {
                Childs["NTrDefMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// Reason rows, stored under NTrRsnMtx; accessed the same way as Defects.
        /// </summary>
        public INcmrTransactionReasons Reasons
        {
            get
            {
                return Childs["NTrRsnMtx"].CurrentChild as INcmrTransactionReasons;
            }
            set
            {
                Childs["NTrRsnMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// Attachment rows, stored under NTrAttMtx; no other method in this class reads or writes
        /// them.
        /// </summary>
        public INcmrTransactionAttachments Attachments
        {
            get
            {
                return Childs["NTrAttMtx"].CurrentChild as INcmrTransactionAttachments;
            }
            set
            {
                Childs["NTrAttMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// Sets the bean up before use: it declares the DS user data sources, registers the three
        /// child collections, maps child table names to their keys, sets the UDO code and table
        /// name, and subscribes to the bean's own ValueChanged event.
        /// </summary>
        public NcmrTransaction()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.Document;
            #region UDS (if Required)
            // Each declaration pairs a DS property name with a data source ID and a type. The type
            // given matches the property's C# type; for example, the sample size and defect
            // quantity are double and the complaint numbers are int.
            UDSDeclaration a_DS_QcTestDescriptionDeclaration = new UDSDeclaration("DS_QcTestDescription", "QCT" + "Dscr" + "Ds", typeof(string));
            UDSDeclaration.Add(a_DS_QcTestDescriptionDeclaration);
            UDSDeclaration a_DS_QcTestInspectorTableCodeDeclaration = new UDSDeclaration("DS_QcTestInspectorTableCode", "QCT" + "In" + "TC", typeof(string));
            UDSDeclaration.Add(a_DS_QcTestInspectorTableCodeDeclaration);
            UDSDeclaration a_DS_QcTestInspectorCodeDeclaration = new UDSDeclaration("DS_QcTestInspectorCode", "QCT" + "In" + "Cd" + "Ds", typeof(string));
            UDSDeclaration.Add(a_DS_QcTestInspectorCodeDeclaration);
            UDSDeclaration a_DS_QcTestElectronicSignatureDeclaration = new UDSDeclaration("DS_QcTestElectronicSignature", "QCT" + "El" + "Sg" + "Ds", typeof(string));
            UDSDeclaration.Add(a_DS_QcTestElectronicSignatureDeclaration);
            UDSDeclaration a_DS_NcmrCreatorTableCodeDeclaration = new UDSDeclaration("DS_NcmrCreatorTableCode", "Crtr" + "Cd" + "Ds", typeof(string));
            UDSDeclaration.Add(a_DS_NcmrCreatorTableCodeDeclaration);
            UDSDeclaration a_DS_QcTestComplaintNoDocEntryDeclaration = new UDSDeclaration("DS_QcTestComplaintNoDocEntry", "QCT" + "Cm" + "DE" + "Ds", typeof(int));
            UDSDeclaration.Add(a_DS_QcTestComplaintNoDocEntryDeclaration);
            UDSDeclaration a_DS_QcTestComplaintNoDeclaration = new UDSDeclaration("DS_QcTestComplaintNo", "QCT" + "Cm" + "No" + "Ds", typeof(int));
            UDSDeclaration.Add(a_DS_QcTestComplaintNoDeclaration);
            UDSDeclaration a_DS_QcTestProjectCodeDeclaration = new UDSDeclaration("DS_QcTestProjectCode", "QCT" + "Pr" + "Cd" + "Ds", typeof(string));
            UDSDeclaration.Add(a_DS_QcTestProjectCodeDeclaration);
            UDSDeclaration a_DS_QcTestSampleSizeDeclaration = new UDSDeclaration("DS_QcTestSampleSize", "QCT" + "Sm" + "Sz" + "Ds", typeof(double));
            UDSDeclaration.Add(a_DS_QcTestSampleSizeDeclaration);
            UDSDeclaration a_DS_QcTestDefectQuantityDeclaration = new UDSDeclaration("DS_QcTestDefectQuantity", "QCT" + "Df" + "Qt" + "Ds", typeof(double));
            UDSDeclaration.Add(a_DS_QcTestDefectQuantityDeclaration);

            #endregion
            // These keys are the same strings the Defects, Reasons and Attachments properties look
            // up, so they must stay in step. Each child is built with this header as its parent.
            Childs = new Dictionary<string, ChildBeans>(1);
            Childs.Add("NTrDefMtx", new NcmrTransactionDefects(true, this));
            Childs.Add("NTrRsnMtx", new NcmrTransactionReasons(true, this));
            Childs.Add("NTrAttMtx", new NcmrTransactionAttachments(true, this));
            #region UDO Child Table Mapping
            // Maps each child table name to the key under which its collection is stored in
            // Childs.
            ChildDictionary = new Dictionary<string, string>(1);
            ChildDictionary.Add("CT_PF_NTR1", "NTrDefMtx");
            ChildDictionary.Add("CT_PF_NTR2", "NTrRsnMtx");
            ChildDictionary.Add("CT_PF_NTR3", "NTrAttMtx");
            #endregion
            UDOCode = "CT_PF_NcmrTrans";
            TableName = "CT_PF_ONTR";
            #region Adding Events

            // Without this subscription, changing U_QcTestNo would not refill the defect rows.
            this.ValueChanged += new PropertyChangedEventHandler(OnValueChanged);

            #endregion
        }
        /// <summary>
        /// Dispatches change notifications by property name. Only U_QcTestNo has a handler; changes
        /// to every other field are ignored here.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string fieldName = eventArgs.PropertyName;
            switch (fieldName)
            {
                case "U_QcTestNo":
                    OnQcTestNoChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Refreshes the DS display fields. The QC test fields come from a single query keyed by
        /// U_QcTestNo. The creator table code comes from U_NcmrCrtCode. Defect and reason names and
        /// table codes come from lookup maps built for this DocEntry and applied row by row.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            try
            {
                // With no linked QC test, every QC field is reset to blank or zero so values from
                // a previously linked test do not remain.
                if (U_QcTestNo == 0)
                {
                    DS_QcTestDescription = "";
                    DS_QcTestInspectorCode = "";
                    DS_QcTestInspectorTableCode = "";
                    DS_QcTestElectronicSignature = "";
                    DS_QcTestComplaintNo = 0;
                    DS_QcTestComplaintNoDocEntry = 0;
                    DS_QcTestProjectCode = "";
                    DS_QcTestSampleSize = 0;
                    DS_QcTestDefectQuantity = 0;
                }
                else
                {
                    // Only the recordset's current row is read, and the field names used below
                    // must match the column names the query returns.
                    CTRecordset recordset = (new QualityControlBaseQueries()).GetNcmrTransactionHeaderUserDataSources(Token, U_QcTestNo);
                    using (recordset)
                    {
                        // A QC test number that returns no record is handled the same way as zero.
                        if (recordset.RecordCount == 0)
                        {
                            DS_QcTestDescription = "";
                            DS_QcTestInspectorCode = "";
                            DS_QcTestInspectorTableCode = "";
                            DS_QcTestElectronicSignature = "";
                            DS_QcTestComplaintNo = 0;
                            DS_QcTestComplaintNoDocEntry = 0;
                            DS_QcTestProjectCode = "";
                            DS_QcTestSampleSize = 0;
                            DS_QcTestDefectQuantity = 0;
                        }
                        else
                        {
                            // The values are assigned straight to typed properties, so each
                            // column's value must convert to the property's type, such as int for
                            // the complaint number and double for the sample size.
                            DS_QcTestDescription = recordset.Fields.Item("Description").Value;
                            DS_QcTestInspectorCode = recordset.Fields.Item("NcmrInspectorCode").Value;
                            DS_QcTestInspectorTableCode = recordset.Fields.Item("NcmrInspectorTableCode").Value;
                            DS_QcTestElectronicSignature = recordset.Fields.Item("ElectronicSign").Value;
                            DS_QcTestComplaintNo = recordset.Fields.Item("ComplainDocumentNo").Value;
                            DS_QcTestComplaintNoDocEntry = recordset.Fields.Item("ComplainDocumentId").Value;
                            DS_QcTestProjectCode = recordset.Fields.Item("ProjectCode").Value;
                            DS_QcTestSampleSize = recordset.Fields.Item("SampleSize").Value;
                            DS_QcTestDefectQuantity = recordset.Fields.Item("DefectQuantity").Value;
                        }
                    }
                }
                // A blank creator code clears the table code without running a query.
                if (!string.IsNullOrEmpty(U_NcmrCrtCode))
                {
                    DS_NcmrCreatorTableCode = CylaLia.ProcessForce.API.Tools.QualityControlTools.GetNcmrInspectorTableCode(Token, U_NcmrCrtCode);
                }
                else
                {
                    DS_NcmrCreatorTableCode = "";
                }

                // The lookup map is built once and matched against each row's U_DefCode. A row
                // whose code is not in the map keeps the DS values it already had. Example: rows
                // with codes A and B and a map holding only A update row 0 only.
                int defCount = Defects.Count;
                if (defCount > 0)
                {
                    // The map is queried by this document's DocEntry, not by the codes in the
                    // rows. An empty map skips the row loop entirely.
                    Dictionary<string, Dictionary<string, string>> DefectUserDataSources = GetDefectUserDataSources();
                    if (DefectUserDataSources.Count > 0)
                    {
                        for (int i = 0; i < defCount; i++)
                        {
                            Defects.SetCurrentLine(i);
                            string defectCode = Defects.U_DefCode;
                            if (DefectUserDataSources.ContainsKey(defectCode))
                            {
                                Defects.DS_DefectTableCode = DefectUserDataSources[defectCode]["TableCode"];
                                Defects.DS_DefectName = DefectUserDataSources[defectCode]["Name"];
                            }
                        }
                    }
                }
                // Same pattern as the defects above, keyed by each row's U_NcmrRsnCode and filling
                // the reason name and table code.
                int reasonsCount = Reasons.Count;
                if (reasonsCount > 0)
                {
                    Dictionary<string, Dictionary<string, string>> ReasonsUserDataSources = GetReasonsUserDataSources();
                    if (ReasonsUserDataSources.Count > 0)
                    {
                        for (int i = 0; i < reasonsCount; i++)
                        {
                            Reasons.SetCurrentLine(i);
                            string reasonCOde = Reasons.U_NcmrRsnCode;
                            if (ReasonsUserDataSources.ContainsKey(reasonCOde))
                            {
                                Reasons.DS_NcmrReasonTableCode = ReasonsUserDataSources[reasonCOde]["TableCode"];
                                Reasons.DS_NcmrReasonName = ReasonsUserDataSources[reasonCOde]["Name"];
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Rethrows the caught exception unchanged, keeping its original stack trace.
                throw;
            }

        }

        /// <summary>
        /// Builds a map from reason code to a small dictionary with Code, Name and TableCode
        /// entries, one per recordset row for this DocEntry. Rows whose code is null are skipped.
        /// Dictionary.Add throws ArgumentException if the query returns the same code twice.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetReasonsUserDataSources()
        {
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>(1);
            QualityControlBaseQueries query = new QualityControlBaseQueries();
            using (CTRecordset recordset = query.GetNcmrTransactionReasonUserDataSources(Token, this.DocEntry))
            {
                int count = recordset.RecordCount;
                if (count == 0)
                    return result;
                for (int i = 0; i < count; i++)
                {
                    string code = recordset.Fields.Item("ReasonCode").Value;
                    if (code != null)
                    {
                        result.Add(code, new Dictionary<string, string>(1));
                        result[code].Add("Code", recordset.Fields.Item("ReasonCode").Value);
                        result[code].Add("Name", recordset.Fields.Item("ReasonName").Value);
                        result[code].Add("TableCode", recordset.Fields.Item("TableCode").Value);
                    }

                    // MoveNext sits outside the null check, so a skipped row still advances the
                    // cursor and the loop does not read the same row again.
                    recordset.MoveNext();
                }
                return result;
            }
        }
        /// <summary>
        /// Defect version of GetReasonsUserDataSources, keyed by DefectCode, with the same handling
        /// of null codes and duplicate codes.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetDefectUserDataSources()
        {
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>(1);
            QualityControlBaseQueries query = new QualityControlBaseQueries();
            using (CTRecordset recordset = query.GetNcmrTransactionDefectUserDataSources(Token, this.DocEntry))
            {
                int count = recordset.RecordCount;
                if (count == 0)
                    return result;
                for (int i = 0; i < count; i++)
                {
                    string code = recordset.Fields.Item("DefectCode").Value;
                    if (code != null)
                    {
                        result.Add(code, new Dictionary<string, string>(1));
                        result[code].Add("Code", recordset.Fields.Item("DefectCode").Value);
                        result[code].Add("Name", recordset.Fields.Item("DefectName").Value);
                        result[code].Add("TableCode", recordset.Fields.Item("TableCode").Value);
                    }
                    recordset.MoveNext();
                }
                return result;
            }
        }

        /// <summary>
        /// Replaces the coded defect rows with the defect codes recorded on the newly linked QC
        /// test. A QC test number of zero leaves the rows as they are.
        /// </summary>
        private void OnQcTestNoChanged(object sender, System.EventArgs e)
        {
            if (this.U_QcTestNo == 0)
                return;
            // Walks backwards so that deleting row i does not shift the rows still to be visited.
            // Only rows with a defect code are deleted, and blank rows stay. Example: rows [X, Y,
            // blank] end up as [blank].
            for (int i = this.Defects.Count - 1; i >= 0; i--)
            {
                this.Defects.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(this.Defects.U_DefCode))
                    this.Defects.DelRowAtPos(i);
            }
            // Moves the cursor back to the first remaining row before new codes are written.
            this.Defects.SetCurrentLine(0);
            var defects = GetDefects();

            // Each code is written into the last row, and then Add is called on the collection. If
            // GetDefects fails it returns an empty list, so the old coded rows are already removed
            // and no new ones are added.
            for (int i = 0; i < defects.Count; i++)
            {
                this.Defects.SetCurrentLine(this.Defects.Count - 1);
                this.Defects.U_DefCode = defects[i];
                this.Defects.Add();
            }
        }


        /// <summary>
        /// Acts only while Series is still 0, so a series that has already been set is never
        /// overwritten. The helper returns the default series and writes the next document number
        /// through its out parameter, and both values go onto the header.
        /// </summary>
        public void SetDefaultSeries()
        {
            int nDefaultSeries = 0;
            int nNextNumber = 0;
            if (this.Series == 0)
            {
                nDefaultSeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), this.UDOCode, out nNextNumber);
                this.Series = nDefaultSeries;
                this.DocNum = nNextNumber;
            }
        }
        /// <summary>
        /// Delegates to a deletability check keyed by this object type and DocEntry, and returns
        /// its result unchanged.
        /// </summary>
        public override bool CanDelete()
        {
            bool result = Documents.QualityControl.QualityControlTools.GetDeletability(Token,  CylaLia.ProcessForce.API.Core.ObjectTypes.NcmrTransaction, DocEntry);
            return result;
        }

        /// <summary>
        /// The next NCMR number is assigned first so that SetCollections can copy it onto the child
        /// rows. Because it is fetched before validation, the query for it runs even when a check
        /// below fails. Each failed check throws UDOException with a translated message rather than
        /// returning false.
        /// </summary>
        protected override bool BeforeAdd()
        {
            U_NcmrNo = this.GetNextNcmrNo();
            if (string.IsNullOrEmpty(this.U_NcmrCrtCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NcmrTransactionUDO_NcmrCrtCode"), UDOCode);
            }
            if (!ValidateStatusDates())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NcmrTransactionUDO_InvalidStatusDates"), UDOCode);
            }
            SetCollections();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Runs the same checks as BeforeAdd but keeps the existing U_NcmrNo. SetCollections copies
        /// that number onto coded rows added since the last save as well as onto existing ones.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(this.U_NcmrCrtCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NcmrTransactionUDO_NcmrCrtCode"), UDOCode);
            }
            if (!ValidateStatusDates())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NcmrTransactionUDO_InvalidStatusDates"), UDOCode);
            }
            SetCollections();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Batch details are touched only after a successful save, so a failed add leaves them
        /// unchanged.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                UpdateActionForAdditionalBatchDetails();
            }
            
        }

        /// <summary>
        /// Same rule as AfterAdd: linked batch details are updated only when the update succeeded.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                UpdateActionForAdditionalBatchDetails();
            }
        }

        /// <summary>
        /// For each additional batch details record linked to the QC test, loads it by code,
        /// derives a QC action from this document's fields and the row's procurement method, and
        /// saves it. Update is called even when the action is None; U_QCAction then keeps the value
        /// that was loaded.
        /// </summary>
        private void UpdateActionForAdditionalBatchDetails()
        {
            // Without a linked QC test there are no batch details to update.
            if (U_QcTestNo == 0)
                return;
            QualityControlBaseQueries query = new QualityControlBaseQueries();
            using (CTRecordset recordset = query.GetQualityControlAdditionalBatchDetails(Token, U_QcTestNo))
            {
                int count = recordset.RecordCount;
                if (count == 0)
                    return;
                for (int i = 0; i < count; i++)
                {
                    // The value is dynamic, so the string.IsNullOrEmpty call binds at run time.
                    // Rows with an empty code are skipped, but the cursor still advances.
                    dynamic additionalBatchDetailsCode = recordset.Fields.Item("AdditionalBatchDetailsCode").Value;
                    if (!string.IsNullOrEmpty(additionalBatchDetailsCode))
                    {
                        // A new bean is created for each row, and GetByKey loads that record
                        // before the action is set on it.
                        IAdditionalBatchDetails additionalBatchDetails = UdoFactoryClass.CreateDocument(Token, ObjectTypes.AdditionalBatchDetails);
                        (additionalBatchDetails as UDOBean).GetByKey(additionalBatchDetailsCode);
                        Documents._Other_.AdditionalBatchDetails.QCAction action = GetAction(recordset.Fields.Item("Transaction").Value, recordset.Fields.Item("ProcurementMethod").Value);
                        if (action != Documents._Other_.AdditionalBatchDetails.QCAction.None)
                        {
                            additionalBatchDetails.U_QCAction = action;
                        }
                        additionalBatchDetails.Update();
                    }
                    recordset.MoveNext();
                }

            }
        }

        /// <summary>
        /// The procurement method decides which field is read: "B" reads U_PurItems, and any other
        /// value, including null, reads U_ManItems. Example: a non-B method with U_ManItems "SC"
        /// gives Scrap, while method "B" with U_PurItems "SC" gives None because SC is not among
        /// the purchasing codes.
        /// </summary>
        private Documents._Other_.AdditionalBatchDetails.QCAction GetAction(string transaction, string procurementMethod)
        {
            if (procurementMethod == "B")
            {
                if (U_PurItems == "GR")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.GoodsReturn;
                if (U_PurItems == "DW")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.Downgrade;
                if (U_PurItems == "WO")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.WriteOff;
                if (U_PurItems == "BR")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.BatchRecall;
            }
            else
            {
                if (U_ManItems == "RW")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.Rework;
                if (U_ManItems == "DW")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.Downgrade;
                if (U_ManItems == "SC")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.Scrap;
                if (U_ManItems == "WO")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.WriteOff;
                if (U_ManItems == "BR")
                    return Documents._Other_.AdditionalBatchDetails.QCAction.BatchRecall;
            }

            // Unrecognised or empty codes fall through to None, and the caller then leaves the
            // stored action untouched.
            return Documents._Other_.AdditionalBatchDetails.QCAction.None;
        }

        /// <summary>
        /// Copies the header's U_NcmrNo onto every defect and reason row that has a code; blank
        /// rows are left unchanged. Afterwards the cursor of each collection rests on its last row.
        /// </summary>
        private void SetCollections()
        {
            for (int i = 0; i < Defects.Count; i++)
            {
                Defects.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Defects.U_DefCode))
                {
                    Defects.U_NcmrNo = this.U_NcmrNo;
                }
            }
            for (int i = 0; i < Reasons.Count; i++)
            {
                Reasons.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Reasons.U_NcmrRsnCode))
                {
                    Reasons.U_NcmrNo = this.U_NcmrNo;
                }
            }
        }

        /// <summary>
        /// Makes two checks. The date matching the current status must be set, and the dates must
        /// not run backwards along the order Created, Started, OnHold, Closed. DateTime.MinValue
        /// counts as unset.
        /// </summary>
        private bool ValidateStatusDates()
        {
            if (this.U_Status == "CR")
            {
                if (this.U_Created == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "ST")
            {
                if (this.U_Started == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "OH")
            {
                if (this.U_OnHold == DateTime.MinValue)
                    return false;
            }
            else if (this.U_Status == "CL")
            {
                if (this.U_Closed == DateTime.MinValue)
                    return false;
            }
            // Because && binds tighter than ||, each line is one pair check. Only neighbouring
            // dates are compared, and a pair is skipped when its later date is unset. Example:
            // Created on day 10 with Started on day 5 fails, but Created on day 10, Started unset
            // and OnHold on day 1 passes, because Created and OnHold are never compared.
            if (this.U_Created > this.U_Started && this.U_Started != DateTime.MinValue ||
                this.U_Started > this.U_OnHold && this.U_OnHold != DateTime.MinValue ||
                this.U_OnHold > this.U_Closed && this.U_Closed != DateTime.MinValue)
                return false;
            return true;
        }

        private System.Collections.Generic.List<string> GetDefects()
        {
            try
            {
                CylaLia.Core.DI.Database.QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_QCT4";
                qm.SetSimpleResultFields(new string[] { "U_DefCode" });
                qm.SetSimpleWhereFields(new string[] { "DocEntry" });

                using (CTRecordset recordset =
                      qm.ExecuteSimpleParameters(this.Token, this.U_QcTestNo))
                {
                    int numOfRows = recordset.RecordCount;
                    // No matching rows returns an empty list, so OnQcTestNoChanged adds no defect
                    // rows.
                    if (numOfRows == 0)
                        return new List<string>(1);
                    List<string> list = new List<string>(1);

                    for (int i = 0; i < numOfRows; i++)
                    {
                        // Codes are added in the order read, and null or repeated values are not
                        // filtered.
                        list.Add(recordset.Fields.Item("U_DefCode").Value);
                        recordset.MoveNext();
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.RegisterError(e.Message, true, e);
                return new List<string>(1);
            }
        }
        /// <summary>
        /// Asks the query class for the next NCMR transaction number; only BeforeAdd calls this.
        /// </summary>
        private int GetNextNcmrNo()
        {
            return new QualityControlBaseQueries().GetNextNcmrTransactionNo(Token);
        }
    }
}
