/*
 * Holds one master-data test property record from table CT_PF_OTPR, along with two child
 * collections: a words matrix and business-partner relations. The constructor registers both
 * children and maps their child tables to child keys. It also declares four user data sources
 * whose values are not stored in the record. FillAllUserDataSource fills those sources from three
 * places: the test property group table, a usage count, and one bulk read of the words table that
 * is then matched against every words line. BeforeAdd and BeforeUpdate both require U_TestPrpCode,
 * and only BeforeAdd generates a new Code and Name. Every column property reads and writes the
 * FieldDictionary entry with the same key.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;

using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections.Generic;
using System;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty
{
    /// <summary>
    /// Logging is switched off for the class as a whole, and the methods below turn it back on with
    /// their own Log attribute at the highest priority.
    /// </summary>
    [RequireLicence(RequiredLicenceType.ProcesForce)]
    [Log(AttributeExclude = true)]
    internal class TestProperty : UDOBean, ITestProperty
    {
        /// <inheritdoc/>
        public ITestPropertyWords Words
        {
            get
            {
                // Returns the current child of the bean registered under "tstWrdMtx", which must
                // match the key added in the constructor; the `as` cast gives null if that child
                // is not an ITestPropertyWords.
                return Childs["tstWrdMtx"].CurrentChild as ITestPropertyWords;
            }
            set
            {
                Childs["tstWrdMtx"].CurrentChild = value;
            }
        }

        /// <inheritdoc/>
        public IBusinessPartnerRelations BusinessPartnerRelations

        {
            get
            {
                // Works like Words, but for the bean registered under "iprBPRel"; the setter
                // replaces that bean's current child.
                return Childs["iprBPRel"].CurrentChild as IBusinessPartnerRelations;
            }
            set
            {
                Childs["iprBPRel"].CurrentChild = value;
            }
        }


        public TestProperty()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>(1);
            // Each child bean is given this instance as its parent, and the key used here is the
            // same one the Words and BusinessPartnerRelations properties look up.
            Childs.Add("tstWrdMtx", new TestPropertyWords(true, this));
            Childs.Add("iprBPRel", new Documents.BusinessPartnerRelations.BusinessPartnerRelations(true, this));

            ChildDictionary = new Dictionary<string, string>();
            // Maps each child table name to its key in Childs, so every value here has to match a
            // key added above.
            ChildDictionary.Add("CT_PF_TPR1", "tstWrdMtx");
            ChildDictionary.Add("CT_PF_TPR2", "iprBPRel");

            // TableName matches the table passed to CodeGenerator in BeforeAdd, so generated codes
            // come from this record's own table.
            UDOCode = "CT_PF_TestPrp";
            TableName = "CT_PF_OTPR";

            // The first argument is the FieldDictionary key read by the matching DS_ property
            // below, so renaming one side breaks the other.
            Core.Structures.UDSDeclaration TestPropertyGroupTableCodeDeclaration = new Core.Structures.UDSDeclaration("DS_TestPropertyGroupTableCode", "TsGrCodDs", typeof(string));
            UDSDeclaration.Add(TestPropertyGroupTableCodeDeclaration);

            Core.Structures.UDSDeclaration TestPropertyGroupNameDeclaration = new Core.Structures.UDSDeclaration("DS_TestPropertyGroupName", "TsGrNamDs", typeof(string));
            UDSDeclaration.Add(TestPropertyGroupNameDeclaration);

            Core.Structures.UDSDeclaration TestPropertyGroupRemarkDeclaration = new Core.Structures.UDSDeclaration("DS_TestPropertyGroupRemarks", "TsGrRmkDs", typeof(string));
            UDSDeclaration.Add(TestPropertyGroupRemarkDeclaration);

            // The usage count is declared as a string, which is why FillAllUserDataSource converts
            // the integer with ToString before storing it.
            Core.Structures.UDSDeclaration TestPropertyUsageDeclaration = new Core.Structures.UDSDeclaration("DS_UsedCount", "TsPrUseDs", typeof(string));
            UDSDeclaration.Add(TestPropertyUsageDeclaration);
        }

        /// <inheritdoc/>
        [Log("extreeme", AttributeExclude = false, AttributePriority = int.MaxValue)]
        public override void FillAllUserDataSource(Form frm)
        {
            try
            {
                // An empty group code blanks all three group fields instead of leaving whatever an
                // earlier fill put there.
                if (String.IsNullOrEmpty(U_TestPrpGrpCode))
                {
                    DS_TestPropertyGroupTableCode = "";
                    DS_TestPropertyGroupName = "";
                    DS_TestPropertyGroupRemarks = "";
                }
                else
                {
                    // Reads @CT_PF_OTPG filtered on U_TestPrpGrpCode, passing the record's group
                    // code as the single parameter; the using block disposes the result set.
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = "@CT_PF_OTPG";
                    qm.SetSimpleResultFields("Code", "U_TestPrpGrpName", "U_TestPrpGrpRemarks");
                    qm.SetSimpleWhereFields("U_TestPrpGrpCode");
                    using (var results = qm.ExecuteSimpleParameters(Token, U_TestPrpGrpCode))
                    {
                        // A group code with no matching row is handled like an empty code; when
                        // several rows match, only the first row's fields are read.
                        if (results.RecordCount == 0)
                        {
                            DS_TestPropertyGroupTableCode = "";
                            DS_TestPropertyGroupName = "";
                            DS_TestPropertyGroupRemarks = "";
                        }
                        else
                        {
                            DS_TestPropertyGroupTableCode = results.Fields.Item("Code").Value;
                            DS_TestPropertyGroupName = results.Fields.Item("U_TestPrpGrpName").Value;
                            DS_TestPropertyGroupRemarks = results.Fields.Item("U_TestPrpGrpRemarks").Value;
                        }
                    }
                }

                // The count is looked up by U_TestPrpCode and object type rather than by Code, and
                // it is stored as text in DS_UsedCount.
                int usage = QualityControlTools.GetUsedCount(Token, ObjectTypes.TestProperty, U_TestPrpCode);
                DS_UsedCount = usage.ToString();

                // Every word is loaded in one query, so the loop below needs a dictionary lookup
                // per line instead of a query per line.
                Dictionary<string, Dictionary<string, string>> words = GetWords();

                // The count is taken once, and SetCurrentLine moves the child's cursor so that
                // U_WordCode and the DS_ setters act on line i; after the loop the cursor stays on
                // the last line.
                int Words_Count = Words.Count;
                for (int i = 0; i < Words_Count; ++i)
                {
                    Words.SetCurrentLine(i);
                    string currWordCode = Words.U_WordCode;
                    // Lines with an empty word code, or one not found in the table, keep their
                    // current name and remarks; for example, code "W9" missing from the table
                    // leaves that line's DS_WordName unchanged.
                    if (!string.IsNullOrEmpty(currWordCode) && words.ContainsKey(currWordCode))
                    {
                        Words.DS_WordName = words[currWordCode]["Name"];
                        Words.DS_WordRemarks = words[currWordCode]["Remarks"];
                    }
                }
            }
            catch (Exception)
            {

                // The bare throw passes the exception on with its stack trace unchanged.
                throw;
            }
        }


        /// <inheritdoc/>
        [Log("extreeme", AttributeExclude = false, AttributePriority = int.MaxValue)]
        public override bool CanDelete()
        {
            try
            {
                // The check is keyed on U_TestPrpCode and this object type, and its result is
                // returned unchanged.
                return QualityControlTools.GetDeletability(Token, ObjectTypes.TestProperty, U_TestPrpCode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <inheritdoc/>
        [Log("detailed", AttributeExclude = false, AttributePriority = int.MaxValue)]
        protected override bool BeforeAdd()
        {
            try
            {
                // Validation runs before code generation, so a record without U_TestPrpCode never
                // reaches the generator.
                if (string.IsNullOrEmpty(U_TestPrpCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestPropertyUDO_CodeNotDefined"), "CT_PF_TestPrp");
                }

                // Any Code already set is overwritten, and Name receives the same generated value;
                // if the generator returns null or empty, the add fails with a translated message.
                string newCode = new CodeGenerator("CT_PF_OTPR").GenerateCode(Token);
                if (string.IsNullOrEmpty(newCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_TestPrp");
                }
                else
                {
                    Code = newCode;
                    Name = newCode;
                }
                // The base hook runs only after Code and Name are assigned, so it sees the
                // generated values, and its result becomes this method's result.
                return base.BeforeAdd();
            }

            catch (Exception)
            {
                throw;
            }
        }

        /// <inheritdoc/>
        [Log("detailed", AttributeExclude = false, AttributePriority = int.MaxValue)]
        protected override bool BeforeUpdate()
        {
            try
            {
                // Updates re-check U_TestPrpCode but keep the existing Code, because no code is
                // generated here.
                if (string.IsNullOrEmpty(U_TestPrpCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestPropertyUDO_CodeNotDefined"), "CT_PF_TestPrp");
                }
                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get all test property words
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetWords()
        {
            // Each entry is keyed by U_WordCode and holds TableCode, Code, Name and Remarks; only
            // Name and Remarks are read by FillAllUserDataSource.
            Dictionary<string, Dictionary<string, string>> output = new Dictionary<string, Dictionary<string, string>>(1);
            QueryManager query = new QueryManager();

            // No where fields are set, so every row of @CT_PF_OWRD is read, and no parameter is
            // passed after Token.
            query.SimpleTableName = "@CT_PF_OWRD";
            query.SetSimpleResultFields("Code", "U_WordCode", "U_WordName", "U_WordRemarks");

            using (var results = query.ExecuteSimpleParameters(Token))
            {
                int count = results.RecordCount;

                // An empty table gives an empty dictionary, and every words line is then skipped
                // during the fill.
                if (count == 0) { return output; }

                // Each pass reads the current row and then calls MoveNext, so three rows give
                // three entries; a repeated U_WordCode makes Dictionary.Add throw
                // ArgumentException.
                for (int i = 0; i < count; i++)
                {
                    string wordCode = results.Fields.Item("U_WordCode").Value.ToString();
                    output.Add(wordCode, new Dictionary<string, string>(1));
                    output[wordCode].Add("TableCode", results.Fields.Item("Code").Value.ToString());
                    output[wordCode].Add("Code", results.Fields.Item("U_WordCode").Value.ToString());
                    output[wordCode].Add("Name", results.Fields.Item("U_WordName").Value.ToString());
                    output[wordCode].Add("Remarks", results.Fields.Item("U_WordRemarks").Value.ToString());
                    results.MoveNext();
                }
                return output;
            }
        }

        #region Database

        /// <inheritdoc/>
        public string Code
        {
            get
            {
                // Each getter returns the stored Value with no cast, so the value kept under each
                // key has to fit the property's declared type.
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }

        }
        /// <inheritdoc/>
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
        /// <inheritdoc/>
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
        /// <inheritdoc/>
        [TimeType]
        public System.DateTime CreateTime
        {
            // CreateTime is marked TimeType, as UpdateTime is, while the date properties carry no
            // such marker.
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }

        }
        /// <inheritdoc/>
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
        /// <inheritdoc/>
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

        /// <inheritdoc/>
        public string DS_TestPropertyGroupName
        {
            get
            {
                // The DS_ properties are the user data sources declared in the constructor;
                // FillAllUserDataSource writes them from lookups rather than from the record
                // itself.
                return FieldDictionary["DS_TestPropertyGroupName"].Value;
            }
            set
            {
                FieldDictionary["DS_TestPropertyGroupName"].Value = value;
            }

        }

        /// <inheritdoc/>
        public string DS_TestPropertyGroupRemarks
        {
            get
            {
                return FieldDictionary["DS_TestPropertyGroupRemarks"].Value;
            }
            set
            {
                FieldDictionary["DS_TestPropertyGroupRemarks"].Value = value;
            }

        }

        /// <inheritdoc/>
        public string DS_TestPropertyGroupTableCode
        {
            get
            {
                return FieldDictionary["DS_TestPropertyGroupTableCode"].Value;
            }
            set
            {
                FieldDictionary["DS_TestPropertyGroupTableCode"].Value = value;
            }

        }

        /// <inheritdoc/>
        public string DS_UsedCount
        {
            get
            {
                // Holds the usage count as text, for example "0" when no usage is found.
                return FieldDictionary["DS_UsedCount"].Value;
            }
            set
            {
                FieldDictionary["DS_UsedCount"].Value = value;
            }

        }

        /// <inheritdoc/>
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
        /// <inheritdoc/>
        public string Name
        {
            get
            {
                // On add, Name is set to the same generated value as Code.
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }

        }
        /// <inheritdoc/>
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
        /// <inheritdoc/>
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
        /// <inheritdoc/>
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
        /// <inheritdoc/>
        [TimeType]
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
        /// <inheritdoc/>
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
        /// <inheritdoc/>
        public string U_TestPrpCode
        {
            get
            {
                // Must be non-empty for both add and update, and it is the key passed to the usage
                // and deletability checks.
                return FieldDictionary["U_TestPrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpCode"].Value = value;
            }

        }
        /// <inheritdoc/>
        public string U_TestPrpGrpCode
        {
            get
            {
                // This value drives the group lookup, and an empty value clears the three group
                // data sources.
                return FieldDictionary["U_TestPrpGrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpGrpCode"].Value = value;
            }

        }
        /// <inheritdoc/>
        public string U_TestPrpName
        {
            get
            {
                return FieldDictionary["U_TestPrpName"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpName"].Value = value;
            }

        }
        /// <inheritdoc/>
        public string U_TestPrpRemarks
        {
            get
            {
                return FieldDictionary["U_TestPrpRemarks"].Value;
            }
            set
            {
                FieldDictionary["U_TestPrpRemarks"].Value = value;
            }

        }
        #endregion
    }
}
