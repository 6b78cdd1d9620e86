/*
 * Implements a master-data record for quality-control reasons, bound to UDO code CT_PF_Reason and
 * table CT_PF_ORSN. The constructor declares four user data sources. FillAllUserDataSource fills
 * them from the reason-group table @CT_PF_ORSG, matched on U_RsnGrpCode, and from a usage count.
 * BeforeAdd and BeforeUpdate refuse a record whose U_RsnCode is empty; on add, Code is generated
 * and copied into Name before the base hook runs. Every property reads and writes the
 * FieldDictionary entry whose key matches its own name.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Reason
{
    [RequireLicence(RequiredLicenceType.None)]
    internal class Reason : UDOBean, IReason
    {

        public Reason()
        {
            this.NewMechanism = true;

            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);

            // The UDO code and the table name are set separately. The code generator in BeforeAdd
            // is keyed by the same table name, so the two strings must stay in step.
            this.UDOCode = "CT_PF_Reason";
            this.TableName = "CT_PF_ORSN";

            // User datasource:
            Core.Structures.UDSDeclaration udSD = new Core.Structures.UDSDeclaration("DS_ReasonGroupTableCode", "RnGrCodDs", typeof(string));
            // Each declaration pairs a property name with a data source id and a type.
            // DS_UsedCount is declared as a string, so FillAllUserDataSource stores the count as
            // text rather than as an int.
            this.UDSDeclaration.Add(udSD);
            Core.Structures.UDSDeclaration udSD1 = new Core.Structures.UDSDeclaration("DS_ReasonGroupName", "RnGrNamDs", typeof(string));
            this.UDSDeclaration.Add(udSD1);
            Core.Structures.UDSDeclaration udSD2 = new Core.Structures.UDSDeclaration("DS_ReasonGroupRemarks", "RnGrRmkDs", typeof(string));
            this.UDSDeclaration.Add(udSD2);
            Core.Structures.UDSDeclaration udSD3 = new Core.Structures.UDSDeclaration("DS_UsedCount", "RnUseDs", typeof(string));
            this.UDSDeclaration.Add(udSD3);
        }

        /// <summary>
        /// Fills the four DS_ properties from the current U_RsnGrpCode and U_RsnCode. Call it after
        /// those fields are loaded, because it reads them and caches nothing between calls.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            // An empty or null group code clears the three group fields without running any query.
            // DS_UsedCount is still computed below.
            if (String.IsNullOrEmpty(U_RsnGrpCode))
            {
                DS_ReasonGroupName = "";
                DS_ReasonGroupRemarks = "";
                DS_ReasonGroupTableCode = "";
            }
            else
            {
                // Builds a query for Code, U_RsnGrpName and U_RsnGrpRemarks from @CT_PF_ORSG,
                // filtered on U_RsnGrpCode. For example, a group code "G1" is passed as the single
                // parameter and matches the group row whose U_RsnGrpCode is "G1".
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORSG";
                qm.SetSimpleResultFields("Code", "U_RsnGrpName", "U_RsnGrpRemarks");
                qm.SetSimpleWhereFields("U_RsnGrpCode");
                // The using block disposes the recordset once the values have been copied out.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, U_RsnGrpCode))
                {
                    // A group code that points at no row is handled like an empty one: all three
                    // group fields are blanked, so stale values from an earlier load are not kept.
                    if (rs.RecordCount == 0)
                    {
                        DS_ReasonGroupName = "";
                        DS_ReasonGroupRemarks = "";
                        DS_ReasonGroupTableCode = "";
                    }
                    else
                    {
                        // The values come from the recordset's current row. Only that one row is
                        // read, even if RecordCount is greater than one.
                        DS_ReasonGroupName = rs.Fields.Item("U_RsnGrpName").Value;
                        DS_ReasonGroupRemarks = rs.Fields.Item("U_RsnGrpRemarks").Value;
                        // DS_ReasonGroupTableCode receives the group row's Code column. This is a
                        // different value from U_RsnGrpCode, which is only used to find the row.
                        DS_ReasonGroupTableCode = rs.Fields.Item("Code").Value;
                    }
                }
            }

            // The used count is looked up by U_RsnCode, not by Code. A reason whose U_RsnCode
            // changes is therefore counted under the new value.
            int count = QualityControlTools.GetUsedCount(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.Reason, U_RsnCode);
            DS_UsedCount = count.ToString();
        }


        /// <summary>
        /// The decision is delegated entirely to QualityControlTools, using the same object type
        /// and U_RsnCode that the used count uses.
        /// </summary>
        public override bool CanDelete()
        {
            return QualityControlTools.GetDeletability(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.Reason, U_RsnCode);
        }

        /// <summary>
        /// The steps run in order: validate U_RsnCode, generate Code, assign Code and Name, then
        /// call base. If any step throws, the base add hook is never reached.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (String.IsNullOrEmpty(this.U_RsnCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ReasonUDO_CodeNotDefined"),
                      "CT_PF_Reason");
            }

            // A new code is generated for each add. A null or empty result stops the add with its
            // own translated message, distinct from the missing-reason-code message.
            string code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_ORSN").GenerateCode(Token);

            if (String.IsNullOrEmpty(code))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"),
                        "CT_PF_Reason");
            }

            this.Code = code;

            // Name is given the same generated value as Code. The user-facing name is kept
            // separately in U_RsnName.
            this.Name = code;


            // The base hook's return value is passed through unchanged.
            return base.BeforeAdd();
        }

        /// <summary>
        /// On update only the U_RsnCode check is repeated. Code and Name keep the values that were
        /// assigned when the record was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (String.IsNullOrEmpty(this.U_RsnCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ReasonUDO_CodeNotDefined"),
                      "CT_PF_Reason");
            }

            return base.BeforeUpdate();
        }

        #region Fields
        /// <summary>
        /// Each property below forwards directly to FieldDictionary. No conversion or validation
        /// happens here, so the value type must match what the entry holds.
        /// </summary>
        public string Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }
        public string Canceled
        {
            get
            {
                return this.FieldDictionary["Canceled"].Value;
            }
            set
            {
                this.FieldDictionary["Canceled"].Value = value;
            }
        }
        public System.DateTime CreateDate
        {
            get
            {
                return this.FieldDictionary["CreateDate"].Value;
            }
            set
            {
                this.FieldDictionary["CreateDate"].Value = value;
            }
        }
        /// <summary>
        /// CreateTime and UpdateTime carry TimeType, while CreateDate and UpdateDate do not, even
        /// though all four are DateTime.
        /// </summary>
        [TimeType]
        public System.DateTime CreateTime
        {
            get
            {
                return this.FieldDictionary["CreateTime"].Value;
            }
            set
            {
                this.FieldDictionary["CreateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return this.FieldDictionary["DataSource"].Value;
            }
            set
            {
                this.FieldDictionary["DataSource"].Value = value;
            }
        }
        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }
        /// <summary>
        /// The DS_ properties are written by FillAllUserDataSource and correspond to the user data
        /// sources declared in the constructor.
        /// </summary>
        public string DS_ReasonGroupName
        {
            get
            {
                return this.FieldDictionary["DS_ReasonGroupName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ReasonGroupName"].Value = value;
            }
        }
        public string DS_ReasonGroupRemarks
        {
            get
            {
                return this.FieldDictionary["DS_ReasonGroupRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ReasonGroupRemarks"].Value = value;
            }
        }
        public string DS_ReasonGroupTableCode
        {
            get
            {
                return this.FieldDictionary["DS_ReasonGroupTableCode"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ReasonGroupTableCode"].Value = value;
            }
        }
        public string DS_UsedCount
        {
            get
            {
                return this.FieldDictionary["DS_UsedCount"].Value;
            }
            set
            {
                this.FieldDictionary["DS_UsedCount"].Value = value;
            }
        }
        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return this.FieldDictionary["Name"].Value;
            }
            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }
        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }
        public string Transfered
        {
            get
            {
                return this.FieldDictionary["Transfered"].Value;
            }
            set
            {
                this.FieldDictionary["Transfered"].Value = value;
            }
        }
        public System.DateTime UpdateDate
        {
            get
            {
                return this.FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateDate"].Value = value;
            }
        }
        [TimeType]
        public System.DateTime UpdateTime
        {
            get
            {
                return this.FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                this.FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return this.FieldDictionary["UserSign"].Value;
            }
            set
            {
                this.FieldDictionary["UserSign"].Value = value;
            }
        }
        /// <summary>
        /// U_RsnCode must be non-empty for both add and update. It is also the key passed to
        /// GetUsedCount and GetDeletability.
        /// </summary>
        public string U_RsnCode
        {
            get
            {
                return this.FieldDictionary["U_RsnCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RsnCode"].Value = value;
            }
        }
        /// <summary>
        /// U_RsnGrpCode is the value matched against the group table's U_RsnGrpCode column. An
        /// empty value means the reason has no group.
        /// </summary>
        public string U_RsnGrpCode
        {
            get
            {
                return this.FieldDictionary["U_RsnGrpCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RsnGrpCode"].Value = value;
            }
        }
        public string U_RsnName
        {
            get
            {
                return this.FieldDictionary["U_RsnName"].Value;
            }
            set
            {
                this.FieldDictionary["U_RsnName"].Value = value;
            }
        }

        public string U_RsnRemarks
        {
            get
            {
                return this.FieldDictionary["U_RsnRemarks"].Value;
            }
            set
            {
                this.FieldDictionary["U_RsnRemarks"].Value = value;
            }
        }
        #endregion
    }
}
