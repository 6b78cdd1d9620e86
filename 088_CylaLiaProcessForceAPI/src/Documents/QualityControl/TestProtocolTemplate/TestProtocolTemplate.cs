/*
 * Models a master-data record for a test protocol template with two child collections: property
 * rows and business-partner relations. The two collections are stored in the Childs dictionary
 * under fixed keys, and ChildDictionary maps child table names to those keys. On add and update,
 * the template code and the validity date range are checked, and on add a new Code and Name are
 * generated. FillAllUserDataSource fills display-only values: the usage count, the group name, and
 * per-line property and reference details from lookups loaded in bulk. Deleting a property row
 * also deletes the business-partner relations stored under that row's line number.
 */
using System;
using System.Collections.Generic;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate
{
    [RequireLicence(RequiredLicenceType.Licence)]
    class TestProtocolTemplate : UDOBean,ITestProtocolTemplate
    {
        /// <summary>
        /// Gets or sets the current row of the "tptPrpMtx" child, which holds the property lines.
        /// The getter uses an as-cast, so it yields null if the child's current row does not
        /// implement ITestProtocolTemplateProperties.
        /// </summary>
        public ITestProtocolTemplateProperties Properties
        {
            get
            {
                return Childs["tptPrpMtx"].CurrentChild as ITestProtocolTemplateProperties;
            }
            set
            {
                Childs["tptPrpMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// Gets or sets the current row of the "iprBPRel" child. DeleteRelations receives it
        /// together with a property line number.
        /// </summary>
        public Documents.BusinessPartnerRelations.IBusinessPartnerRelationsThridLevel BusinessPartnerRelations
        {
            get
            {
                return Childs["iprBPRel"].CurrentChild as Documents.BusinessPartnerRelations.IBusinessPartnerRelationsThridLevel;
            }
            set
            {
                Childs["iprBPRel"].CurrentChild = value;
            }
        }

        /// <summary>
        /// The keys "tptPrpMtx" and "iprBPRel" appear in Childs, in ChildDictionary, in the two
        /// child accessors and in the row-delete handler, so renaming a key means changing every
        /// one of those places.
        /// </summary>
        public TestProtocolTemplate()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;

            // The capacity of 1 is only a starting size; the dictionary grows to hold both entries
            // added below.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.Childs.Add("tptPrpMtx", new TestProtocolTemplateProperties(true, this));
            this.Childs.Add("iprBPRel", new Documents.BusinessPartnerRelations.BusinessPartnerRelationsThirdLevel(true, this));

            // Maps each child table name to the Childs key that holds its rows.
            ChildDictionary = new Dictionary<string, string>(1);
            ChildDictionary.Add("CT_PF_TPT1", "tptPrpMtx");
            ChildDictionary.Add("CT_PF_TPT2", "iprBPRel");

            UDOCode = "CT_PF_TestTempl";
            TableName = "CT_PF_OTPT";
            // Declares the display-only group-name value, which FillAllUserDataSource fills rather
            // than reading it from the stored record.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration dsGrpName = new Core.Structures.UDSDeclaration("DS_TestProtocolGroupName", "TemGrNmDs", typeof(string));
           
            this.UDSDeclaration.Add(dsGrpName);
            
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration UseCount = new Core.Structures.UDSDeclaration("DS_UsedCount", "TemUseDs", typeof(string));
            this.UDSDeclaration.Add(UseCount);

            // Hooks the row-delete event so that removing a property line can clean up the
            // business-partner relations tied to it.
            BeforeDeleteRow += new BeforeRowDeleted_del(TestProtocolTemplate_BeforeDeleteRow);
        }

        /// <summary>
        /// Sets canel to false on every path, so this handler never stops a row deletion. For the
        /// property matrix, it moves Properties to the row being deleted before reading U_LineNum;
        /// without that step the relations of whichever line was current would be removed instead.
        /// Rows deleted from any other child take the default branch and do nothing. After the
        /// call, the current line of Properties is left on the deleted row.
        /// </summary>
        void TestProtocolTemplate_BeforeDeleteRow(Core.UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                case "tptPrpMtx":
                    Properties.SetCurrentLine(e.RowNumber);
                    CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations.BusinessPartnerRelationsHelper.DeleteRelations(BusinessPartnerRelations, Properties.U_LineNum);
                    break;
                default:
                    break;
            }
        }
          

        /// <summary>
        /// Fills the display-only fields of the header and of every property line. Properties'
        /// current line is moved while this runs; with at least one line it ends on the last line,
        /// and with none it is not moved.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {

            int count;
            dynamic grpName;

            // The usage count is stored as text because DS_UsedCount is declared as a string.
            count = QualityControlTools.GetUsedCount(Token, ObjectTypes.TestProtocolTemplate, U_TemplateCode);
            DS_UsedCount = count.ToString();

            // An empty or null group code clears the group name without querying the database.
            if (string.IsNullOrEmpty(U_GrpCode))
                DS_TestProtocolGroupName = "";
            else
            {
                // Builds a query that selects U_GrpName from @CT_PF_OTCG where U_GrpCode equals
                // the parameter passed in below.
                QueryManager qmGrpName = new QueryManager();
                qmGrpName.SimpleTableName = "@CT_PF_OTCG";
                qmGrpName.SetSimpleResultFields(new string[] { "U_GrpName" });
                qmGrpName.SetSimpleWhereFields(new string[] { "U_GrpCode" });
                using (CTRecordset rsGrpName = qmGrpName.ExecuteSimpleParameters(Token, U_GrpCode))
                {
                    // An unknown group code gives an empty name instead of an error.
                    if (rsGrpName.RecordCount == 0)
                        DS_TestProtocolGroupName = "";
                    else
                    {
                        // Only the first matching record is read; any further rows with the same
                        // group code are ignored.
                        grpName = rsGrpName.Fields.Item("U_GrpName").Value;
                        this.DS_TestProtocolGroupName = grpName;
                    }
                }
            }



            // Both lookups are loaded once, before the loop, instead of querying again for each
            // line.
            var prps = GetTestProperties();

            var Refs = this.GetReferences();

            // Lines with an empty property code are skipped and keep their current DS_ values.
            var c = Properties.Count;
            for (int i = 0; i < c; i++)
            {
                Properties.SetCurrentLine(i);
                var prp = Properties.U_PrpCode;
                if (!string.IsNullOrEmpty(prp))
                {
                    // The dictionary indexer throws KeyNotFoundException if the line's property
                    // code has no row in @CT_PF_OTPR. Reference codes, by contrast, are checked
                    // with ContainsKey first.
                    Properties.DS_PropertyTableCode = prps[prp]["TableCode"];
                    Properties.DS_PropertyName = prps[prp]["Name"];
                    Properties.DS_CreateDate = prps[prp]["CreateDate"];
                    Properties.DS_UpdateDate = prps[prp]["UpdateDate"];
                    var RefCode = Properties.U_RefCode;
                    // When the reference code is not in the lookup, the reference fields keep
                    // whatever values they held before.
                    if (Refs.ContainsKey(RefCode))
                    {
                        Properties.DS_ReferenceTableCode = Refs[RefCode]["TableCode"];
                        Properties.DS_ReferenceName = Refs[RefCode]["Name"];
                    }
                }


            }
        }

        /// <summary>
        /// Delegates the decision to QualityControlTools, using the template code as the key.
        /// </summary>
        public override bool CanDelete()
        {
            bool ret;
            ret = QualityControlTools.GetDeletability(Token, ObjectTypes.TestProtocolTemplate, U_TemplateCode);
            return ret;
        }

        /// <summary>
        /// Rejects a record with no template code. The date range is checked only when both dates
        /// are set, meaning neither is DateTime.MinValue or DateTime.MaxValue. For example, if only
        /// the from-date is filled, the check is skipped; equal from and to dates pass; a from-date
        /// later than the to-date throws.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_TemplateCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDO_CodeNotDefined"), "CT_PF_TestTempl");

            if (U_ValidFromDate != DateTime.MinValue && U_ValidFromDate != DateTime.MaxValue)
                if (U_ValidToDate != DateTime.MinValue && U_ValidToDate != DateTime.MaxValue)
                    if (U_ValidFromDate > U_ValidToDate)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDO_InvalidDateRange"), "CT_PF_TestTempl");

            // Generates a new Code from the CT_PF_OTPT code sequence and writes the same value
            // into Code and Name, replacing any values already set.
            var code = new CodeGenerator("CT_PF_OTPT").GenerateCode(Token);

            // A generator that returns null or an empty string stops the add, so no record is
            // saved without a key.
            if (string.IsNullOrEmpty(code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_TestTempl");

            Code = code;
            Name = code;
            return base.BeforeAdd();
        }

        /// <summary>
        /// Applies the same checks as BeforeAdd but generates no code, so an updated record keeps
        /// its existing Code and Name.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_TemplateCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDO_CodeNotDefined"), "CT_PF_TestTempl");

            if (U_ValidFromDate != DateTime.MinValue && U_ValidFromDate != DateTime.MaxValue)
                if (U_ValidToDate != DateTime.MinValue && U_ValidToDate != DateTime.MaxValue)
                    if (U_ValidFromDate > U_ValidToDate)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDO_InvalidDateRange"), "CT_PF_TestTempl");

            return base.BeforeUpdate();
        }

        private Dictionary<string, Dictionary<string, string>> GetTestProperties()
        {
            Dictionary<string, Dictionary<string, string>> prps = new Dictionary<string, Dictionary<string, string>>(1);

            QueryManager qmngr = new QueryManager();
            qmngr.SimpleTableName = "@CT_PF_OTPR";
            qmngr.SetSimpleResultFields(new string[] { "Code", "U_TestPrpCode", "U_TestPrpName", "CreateDate", "UpdateDate" });

            using (var rs = qmngr.ExecuteSimpleParameters(Token))
            {

                var c = rs.RecordCount;

                if (c == 0) return prps;

                for (int i = 0; i < c; i++)
                {
                    // The property code read from this field is the key that FillAllUserDataSource
                    // matches against each line's U_PrpCode.
                    string key = rs.Fields.Item("U_TestPrpCode").Value;


                    // Dictionary.Add throws ArgumentException if two rows share the same
                    // U_TestPrpCode.
                    prps.Add(key, new Dictionary<string, string>(1));
                    prps[key].Add("TableCode", rs.Fields.Item("Code").Value);
                    prps[key].Add("Name", rs.Fields.Item("U_TestPrpName").Value); DateTime val;
                    val = rs.Fields.Item("CreateDate").Value;
                    // Dates equal to DateTime.MinValue, or that format to the compared literal,
                    // are stored as empty strings. Every other date is stored as yyyy-MM-dd text.
                    if (val == DateTime.MinValue || val.ToString("yyyy-MM-dd") == "1899-12-30")
                    {
                        prps[key].Add("CreateDate", "");
                    }
                    else
                    {
                        prps[key].Add("CreateDate", val.ToString("yyyy-MM-dd"));
                    }
                    val = rs.Fields.Item("UpdateDate").Value;
                    if (val == DateTime.MinValue || val.ToString("yyyy-MM-dd") == "1899-12-30")
                    {
                        prps[key].Add("UpdateDate", "");
                    }
                    else
                    {
                        prps[key].Add("UpdateDate", val.ToString("yyyy-MM-dd"));
                    }
                    // The loop runs RecordCount times and advances the cursor once per pass, so
                    // each record is read exactly once.
                    rs.MoveNext();
                }

                return prps;
            }
        }

        private Dictionary<string, Dictionary<string, string>> GetReferences()
        {
            Dictionary<string, Dictionary<string, string>> prps = new Dictionary<string, Dictionary<string, string>>(1);

            QueryManager qmngr = new QueryManager();
            qmngr.SimpleTableName = "@CT_PF_OWRD";
            qmngr.SetSimpleResultFields(new string[] { "Code", "U_WordCode", "U_WordName" });

            using (var rs = qmngr.ExecuteSimpleParameters(Token))
            {

                var c = rs.RecordCount;

                if (c == 0) return prps;

                for (int i = 0; i < c; i++)
                {
                    // The word code read here is the key that each line's U_RefCode is matched
                    // against.
                    string key = rs.Fields.Item("U_WordCode").Value;

                    prps.Add(key, new Dictionary<string, string>(1));
                    prps[key].Add("TableCode", rs.Fields.Item("Code").Value);
                    prps[key].Add("Name", rs.Fields.Item("U_WordName").Value);

                    rs.MoveNext();
                }

                return prps;
            }
        }

        /// <summary>
        /// This and each property below reads or writes the FieldDictionary entry whose key matches
        /// the property name.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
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
        public DateTime CreateDate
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
        [TimeType()]
        public DateTime CreateTime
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
        public string DS_TestProtocolGroupName
        {
            get
            {
                return FieldDictionary["DS_TestProtocolGroupName"].Value;
            }
            set
            {
                FieldDictionary["DS_TestProtocolGroupName"].Value = value;
            }
        }
        public string DS_TestProtocolGroupTableCode
        {
            get
            {
                return FieldDictionary["DS_TestProtocolGroupTableCode"].Value;
            }
            set
            {
                FieldDictionary["DS_TestProtocolGroupTableCode"].Value = value;
            }
        }
        /// <summary>
        /// Holds the count from QualityControlTools.GetUsedCount as text.
        /// </summary>
        public string DS_UsedCount
        {
            get
            {
                return FieldDictionary["DS_UsedCount"].Value;
            }
            set
            {
                FieldDictionary["DS_UsedCount"].Value = value;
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
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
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
        public DateTime UpdateDate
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
        [TimeType()]
        public DateTime UpdateTime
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
          
        public string U_GrpCode
        {
            get
            {
                return FieldDictionary["U_GrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_GrpCode"].Value = value;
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
        /// <summary>
        /// Required by BeforeAdd and BeforeUpdate. It is also the key for the usage count and for
        /// the deletability check.
        /// </summary>
        public string U_TemplateCode
        {
            get
            {
                return FieldDictionary["U_TemplateCode"].Value;
            }
            set
            {
                FieldDictionary["U_TemplateCode"].Value = value;
            }
        }
        public string U_TemplateName
        {
            get
            {
                return FieldDictionary["U_TemplateName"].Value;
            }
            set
            {
                FieldDictionary["U_TemplateName"].Value = value;
            }
        }
        /// <summary>
        /// BeforeAdd and BeforeUpdate treat DateTime.MinValue and DateTime.MaxValue here as an
        /// unset date and skip the range check.
        /// </summary>
        public DateTime U_ValidFromDate
        {
            get
            {
                return FieldDictionary["U_ValidFromDate"].Value;
            }
            set
            {
                FieldDictionary["U_ValidFromDate"].Value = value;
            }
        }
        /// <summary>
        /// Compared with U_ValidFromDate only when both dates are set; an earlier to-date makes the
        /// save throw.
        /// </summary>
        public DateTime U_ValidToDate
        {
            get
            {
                return FieldDictionary["U_ValidToDate"].Value;
            }
            set
            {
                FieldDictionary["U_ValidToDate"].Value = value;
            }
        }
    }
}
