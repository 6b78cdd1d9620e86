/*
 * Wraps one record of the user-defined object CT_SR_MasterData, stored in table CT_SR_OSMD, as a
 * bean whose typed properties read and write entries of the inherited FieldDictionary by column
 * name. The base class drives the record through the overridden hooks. BeforeAdd writes a
 * generated code into Code and Name and then validates. BeforeUpdate first rejects any changed
 * column outside the FieldsThatCanBeChanged list and then validates, and CanDelete refuses
 * deletion. Validate checks required columns in a fixed order and looks up related data through
 * Tools.DataValidation with the inherited Token, throwing a UDOException at the first failure;
 * both Before hooks call their base version only after these checks pass.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.DI.Attributes;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationMasterData
{
    using Tools = CylaLia.Serialization.Tools.Tools;

    /// <summary>
    /// Adds no state of its own besides the update whitelist. Every property is a view over the
    /// inherited FieldDictionary, so reading a property or setting one before Add or Update goes
    /// straight to the field entries the base class works with.
    /// </summary>
    public class SerializationMasterData : UDOBean, ISerializationMasterData
    {
        /// <summary>
        /// Column names that may have ValueIsChanged set when BeforeUpdate runs; any other changed
        /// column aborts the update. Matching uses List.Contains, so a key must equal an entry
        /// exactly, including case. The list is filled once in the constructor and is protected, so
        /// a subclass can extend it.
        /// </summary>
        protected List<string> FieldsThatCanBeChanged;
        /// <summary>
        /// Sets the object code and table name used by the base class, leaves both child
        /// collections empty and fills the whitelist. All of this must be in place before
        /// BeforeUpdate reads FieldsThatCanBeChanged.
        /// </summary>
        public SerializationMasterData()
        {
            Childs = new Dictionary<string, ChildBeans>();

            UDOCode = "CT_SR_MasterData";
            TableName = "CT_SR_OSMD";
            ChildDictionary = new Dictionary<string, string>();


            // Changeable columns are the three status columns, the update stamps, the log
            // instance, the warehouse and bin, and two version columns. For example, an update
            // that changes only U_Status and UpdateDate passes the check. One that also changes
            // U_SN throws "This field can't be changed: U_SN".
            FieldsThatCanBeChanged = new List<string>()
            {
                "U_Status", "U_LStatus", "U_PStatus", "UpdateDate", "UpdateTime", "LogInst", "U_WhsCode", "U_BinCode", "U_CTVersion", "U_CTDBVersion"    ,
            };
        }

        /// <summary>
        /// Generates the next code with UDOCodeGeneratorEx over this object's Code column and
        /// writes the same value into both Code and Name before validating. Any caller-supplied
        /// Code or Name is therefore overwritten. If Validate throws, the exception leaves
        /// BeforeAdd and base.BeforeAdd is not reached.
        /// </summary>
        protected override bool BeforeAdd()
        {
            // A new generator is built on each call with the arguments given here, so this object
            // keeps nothing from a previous add.
            var uniqueCode = (new UDOCodeGeneratorEx(this, true, "Code")).NextCode();
            Code = uniqueCode;
            Name = uniqueCode;
            Validate();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Returns false unconditionally, so this override never allows a record of this object to
        /// be deleted, whatever its status.
        /// </summary>
        public override bool CanDelete()
        {
            return false;
        }

        /// <summary>
        /// Runs two stages in order. First it walks every field entry and throws at the first one
        /// with ValueIsChanged set whose key is not whitelisted; then it runs the full Validate.
        /// Because Validate also runs when only whitelisted columns changed, an update of U_Status
        /// alone still fails if, for example, the stored template or item no longer exists.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            foreach (KeyValuePair<string, FieldRepresentation> key in FieldDictionary)
            {
                // Only the first forbidden column met in FieldDictionary's enumeration is named,
                // because the throw ends the loop.
                if (key.Value.ValueIsChanged && !FieldsThatCanBeChanged.Contains(key.Key))
                {
                    throw new UDOException("This field can't be changed: " + key.Key, "CT_SR_MasterData");
                }
            }
            // U_WhsCode and U_BinCode are whitelisted, so their lookups matter on update too.
            // Moving to warehouse W2 while U_BinCode still holds a bin that exists only in W1
            // fails the localization check.
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Checks the record in a fixed order and throws a UDOException carrying the object code at
        /// the first broken rule, so the caller sees only one message. It never returns false,
        /// which is why both callers can ignore its result. Blank means null, empty or whitespace
        /// only throughout. Example: with U_ItemCode and U_SN both blank, the caller sees "Item
        /// Code is required" and never the serial number message.
        /// </summary>
        protected bool Validate()
        {
            if (string.IsNullOrWhiteSpace(U_ItemCode))
            {
                throw new UDOException("Item Code is required", "CT_SR_MasterData");
            }
            if (string.IsNullOrWhiteSpace(U_Revision))
            {
                throw new UDOException("Revision is required", "CT_SR_MasterData");
            }
            // The batch is optional, and a blank U_DistNumber skips the lookup. This check runs
            // before the item existence check, so a non-existent item with a batch set is reported
            // as a missing batch first.
            if (!string.IsNullOrWhiteSpace(U_DistNumber) && !Tools.DataValidation.CheckIfBatchExistsForItemCode(Token, U_ItemCode, U_DistNumber))
            {
                throw new UDOException("Batch: " + U_DistNumber + " don't exists for Item: " + U_ItemCode, "CT_SR_MasterData");
            }
            if (string.IsNullOrWhiteSpace(U_STempl))
            {
                throw new UDOException("Template Code is required", "CT_SR_MasterData");
            }
            // Reached only with a non-blank template code, so the lookup never receives a blank
            // value.
            if (!Tools.DataValidation.CheckIfTemplateExists(Token, U_STempl))
            {
                throw new UDOException("Template Code " + U_STempl + " don't exists", "CT_SR_MasterData");
            }
            if (string.IsNullOrWhiteSpace(U_SN))
            {
                throw new UDOException("Serial Number is required", "CT_SR_MasterData");
            }
            if (string.IsNullOrWhiteSpace(U_WhsCode))
            {
                throw new UDOException("Warehouse code is required", "CT_SR_MasterData");
            }
            // The warehouse must exist before the bin check further down, which looks the bin up
            // inside this warehouse.
            if (!Tools.DataValidation.CheckIfWarehouseExists(Token, U_WhsCode))
            {
                throw new UDOException("Warehouse " + U_WhsCode + " don't exists", "CT_SR_MasterData");
            }
            // Item and revision existence are checked only after the required-column checks. The
            // revision lookup is keyed by item code, so the same revision text can pass for one
            // item and fail for another.
            if (!Tools.DataValidation.CheckIfItemCodeExists(Token, U_ItemCode))
            {
                throw new UDOException("Item with code: " + U_ItemCode + " don't exists", "CT_SR_MasterData");
            }
            if (!Tools.DataValidation.CheckIfRevisionForItemCodeExists(Token, U_ItemCode, U_Revision))
            {
                throw new UDOException("Revision: " + U_Revision + " for Item Code: " + U_ItemCode + " don't exists", "CT_SR_MasterData");
            }
            // The bin is optional. When it is given, it must belong to U_WhsCode, which the
            // earlier checks have shown to be non-blank and existing.
            if (!string.IsNullOrWhiteSpace(U_BinCode) && !Tools.DataValidation.CheckIfLocalizationForWarehouseExists(Token, U_WhsCode, U_BinCode))
            {
                throw new UDOException("Localization: " + U_BinCode + " In Warehouse: " + U_WhsCode + " don't exists", "CT_SR_MasterData");
            }
            // The pool code is optional. When it is set, the pool must exist and U_SN must belong
            // to it, checked in that order so a missing pool is reported before a missing serial
            // number. U_SN is non-blank here because its required check ran earlier.
            if (!string.IsNullOrWhiteSpace(U_PoolCode))
            {
                if (!Tools.DataValidation.CheckIfPoolCodeExists(Token, U_PoolCode))
                {
                    throw new UDOException("Pool Code: " + U_PoolCode + " don't exists", "CT_SR_MasterData");
                }
                if (!Tools.DataValidation.CheckIfSnForPoolCodeExists(Token, U_PoolCode, U_SN))
                {
                    throw new UDOException("Serial Number " + U_SN + " for Pool Code: " + U_PoolCode + " don't exists", "CT_SR_MasterData");
                }
            }

            // Reached only when every rule above passed.
            return true;
        }
        /// <summary>
        /// Every property below follows this pattern: the getter returns the Value of the
        /// FieldDictionary entry with the same key, and the setter assigns it. The key string, not
        /// the property name, selects the column, and the property's declared type is applied to
        /// Value when it is returned.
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
        /// <summary>
        /// BeforeAdd overwrites both Code and Name with the generated code. Neither is whitelisted,
        /// so a changed Code or Name on update makes BeforeUpdate throw.
        /// </summary>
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
        /// <summary>
        /// DocEntry, Canceled and Transfered have getters only, so this class offers no way to set
        /// them; their values come from whatever filled FieldDictionary.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }
        public string Canceled
        {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }
        }
        public string Transfered
        {
            get
            {
                return FieldDictionary["Transfered"].Value;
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
        /// <summary>
        /// LogInst, UpdateDate and UpdateTime are whitelisted and may change on update; UserSign,
        /// CreateDate and CreateTime are not.
        /// </summary>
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
        /// A null entry reads as DateTime.MinValue rather than failing the conversion to DateTime.
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return FieldDictionary["CreateDate"].Value ?? DateTime.MinValue;
            }
            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }
        /// <summary>
        /// Carries the TimeType attribute, as UpdateTime does, and shares CreateDate's
        /// DateTime.MinValue fallback for a null entry.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return FieldDictionary["CreateTime"].Value ?? DateTime.MinValue;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }
        /// <summary>
        /// Unlike the create stamps, this returns Value with no null fallback.
        /// </summary>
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
        [TimeType]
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
        /// <summary>
        /// U_ItemCode and U_Revision are both required by Validate and are checked together: the
        /// revision must exist for this item.
        /// </summary>
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        public string U_Revision
        {
            get
            {
                return FieldDictionary["U_Revision"].Value;
            }
            set
            {
                FieldDictionary["U_Revision"].Value = value;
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
        /// Batch number. It is optional, but when set Validate requires it to exist for U_ItemCode.
        /// </summary>
        public string U_DistNumber
        {
            get
            {
                return FieldDictionary["U_DistNumber"].Value;
            }
            set
            {
                FieldDictionary["U_DistNumber"].Value = value;
            }
        }
        /// <summary>
        /// U_SSCC and U_SUCode have no rule in Validate.
        /// </summary>
        public string U_SSCC
        {
            get
            {
                return FieldDictionary["U_SSCC"].Value;
            }
            set
            {
                FieldDictionary["U_SSCC"].Value = value;
            }
        }
        public string U_SUCode
        {
            get
            {
                return FieldDictionary["U_SUCode"].Value;
            }
            set
            {
                FieldDictionary["U_SUCode"].Value = value;
            }
        }
        /// <summary>
        /// Required serial number. When U_PoolCode is set, it must also exist in that pool.
        /// </summary>
        public string U_SN
        {
            get
            {
                return FieldDictionary["U_SN"].Value;
            }
            set
            {
                FieldDictionary["U_SN"].Value = value;
            }
        }
        /// <summary>
        /// Required and whitelisted, so it may change on update, but the new value must name an
        /// existing warehouse.
        /// </summary>
        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }
        /// <summary>
        /// Optional and whitelisted bin. When set, it must exist in the current U_WhsCode.
        /// </summary>
        public string U_BinCode
        {
            get
            {
                return FieldDictionary["U_BinCode"].Value;
            }
            set
            {
                FieldDictionary["U_BinCode"].Value = value;
            }
        }
        /// <summary>
        /// Required template code that must also exist.
        /// </summary>
        public string U_STempl
        {
            get
            {
                return FieldDictionary["U_STempl"].Value;
            }
            set
            {
                FieldDictionary["U_STempl"].Value = value;
            }
        }
        /// <summary>
        /// Optional pool code; see Validate for the pool and serial number lookups.
        /// </summary>
        public string U_PoolCode
        {
            get
            {
                return FieldDictionary["U_PoolCode"].Value;
            }
            set
            {
                FieldDictionary["U_PoolCode"].Value = value;
            }
        }
        /// <summary>
        /// The three status columns are the integer columns an update may change. Validate places
        /// no range on them.
        /// </summary>
        public int U_Status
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
        public int U_LStatus
        {
            get
            {
                return FieldDictionary["U_LStatus"].Value;
            }
            set
            {
                FieldDictionary["U_LStatus"].Value = value;
            }
        }
        public int U_PStatus
        {
            get
            {
                return FieldDictionary["U_PStatus"].Value;
            }
            set
            {
                FieldDictionary["U_PStatus"].Value = value;
            }
        }
        /// <summary>
        /// U_ProdDate and every attribute column below have no Validate rule and are outside the
        /// whitelist. They can be set before Add, but an update that changes any of them throws.
        /// </summary>
        public DateTime U_ProdDate
        {
            get
            {
                return FieldDictionary["U_ProdDate"].Value;
            }
            set
            {
                FieldDictionary["U_ProdDate"].Value = value;
            }
        }
        /// <summary>
        /// Ten string attributes, U_SAttr1 to U_SAttr10, each mapped to the column of the same
        /// name.
        /// </summary>
        public string U_SAttr1
        {
            get
            {
                return FieldDictionary["U_SAttr1"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr1"].Value = value;
            }
        }
        public string U_SAttr2
        {
            get
            {
                return FieldDictionary["U_SAttr2"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr2"].Value = value;
            }
        }
        public string U_SAttr3
        {
            get
            {
                return FieldDictionary["U_SAttr3"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr3"].Value = value;
            }
        }
        public string U_SAttr4
        {
            get
            {
                return FieldDictionary["U_SAttr4"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr4"].Value = value;
            }
        }
        public string U_SAttr5
        {
            get
            {
                return FieldDictionary["U_SAttr5"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr5"].Value = value;
            }
        }
        public string U_SAttr6
        {
            get
            {
                return FieldDictionary["U_SAttr6"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr6"].Value = value;
            }
        }
        public string U_SAttr7
        {
            get
            {
                return FieldDictionary["U_SAttr7"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr7"].Value = value;
            }
        }
        public string U_SAttr8
        {
            get
            {
                return FieldDictionary["U_SAttr8"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr8"].Value = value;
            }
        }
        public string U_SAttr9
        {
            get
            {
                return FieldDictionary["U_SAttr9"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr9"].Value = value;
            }
        }
        public string U_SAttr10
        {
            get
            {
                return FieldDictionary["U_SAttr10"].Value;
            }
            set
            {
                FieldDictionary["U_SAttr10"].Value = value;
            }
        }
        /// <summary>
        /// Ten date attributes, U_DAttr1 to U_DAttr10, returned as DateTime with no null fallback.
        /// </summary>
        public DateTime U_DAttr1
        {
            get
            {
                return FieldDictionary["U_DAttr1"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr1"].Value = value;
            }
        }
        public DateTime U_DAttr2
        {
            get
            {
                return FieldDictionary["U_DAttr2"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr2"].Value = value;
            }
        }
        public DateTime U_DAttr3
        {
            get
            {
                return FieldDictionary["U_DAttr3"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr3"].Value = value;
            }
        }
        public DateTime U_DAttr4
        {
            get
            {
                return FieldDictionary["U_DAttr4"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr4"].Value = value;
            }
        }
        public DateTime U_DAttr5
        {
            get
            {
                return FieldDictionary["U_DAttr5"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr5"].Value = value;
            }
        }
        public DateTime U_DAttr6
        {
            get
            {
                return FieldDictionary["U_DAttr6"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr6"].Value = value;
            }
        }
        public DateTime U_DAttr7
        {
            get
            {
                return FieldDictionary["U_DAttr7"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr7"].Value = value;
            }
        }
        public DateTime U_DAttr8
        {
            get
            {
                return FieldDictionary["U_DAttr8"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr8"].Value = value;
            }
        }
        public DateTime U_DAttr9
        {
            get
            {
                return FieldDictionary["U_DAttr9"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr9"].Value = value;
            }
        }
        public DateTime U_DAttr10
        {
            get
            {
                return FieldDictionary["U_DAttr10"].Value;
            }
            set
            {
                FieldDictionary["U_DAttr10"].Value = value;
            }
        }
        /// <summary>
        /// Ten more DateTime attributes, U_TAttr1 to U_TAttr10, declared without any attribute.
        /// </summary>
        public DateTime U_TAttr1
        {
            get
            {
                return FieldDictionary["U_TAttr1"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr1"].Value = value;
            }
        }
        public DateTime U_TAttr2
        {
            get
            {
                return FieldDictionary["U_TAttr2"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr2"].Value = value;
            }
        }
        public DateTime U_TAttr3
        {
            get
            {
                return FieldDictionary["U_TAttr3"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr3"].Value = value;
            }
        }
        public DateTime U_TAttr4
        {
            get
            {
                return FieldDictionary["U_TAttr4"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr4"].Value = value;
            }
        }
        public DateTime U_TAttr5
        {
            get
            {
                return FieldDictionary["U_TAttr5"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr5"].Value = value;
            }
        }
        public DateTime U_TAttr6
        {
            get
            {
                return FieldDictionary["U_TAttr6"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr6"].Value = value;
            }
        }
        public DateTime U_TAttr7
        {
            get
            {
                return FieldDictionary["U_TAttr7"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr7"].Value = value;
            }
        }
        public DateTime U_TAttr8
        {
            get
            {
                return FieldDictionary["U_TAttr8"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr8"].Value = value;
            }
        }
        public DateTime U_TAttr9
        {
            get
            {
                return FieldDictionary["U_TAttr9"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr9"].Value = value;
            }
        }
        public DateTime U_TAttr10
        {
            get
            {
                return FieldDictionary["U_TAttr10"].Value;
            }
            set
            {
                FieldDictionary["U_TAttr10"].Value = value;
            }
        }
        /// <summary>
        /// Ten integer attributes, U_IAttr1 to U_IAttr10, each mapped to the column of the same
        /// name.
        /// </summary>
        public int U_IAttr1
        {
            get
            {
                return FieldDictionary["U_IAttr1"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr1"].Value = value;
            }
        }
        public int U_IAttr2
        {
            get
            {
                return FieldDictionary["U_IAttr2"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr2"].Value = value;
            }
        }
        public int U_IAttr3
        {
            get
            {
                return FieldDictionary["U_IAttr3"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr3"].Value = value;
            }
        }
        public int U_IAttr4
        {
            get
            {
                return FieldDictionary["U_IAttr4"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr4"].Value = value;
            }
        }
        public int U_IAttr5
        {
            get
            {
                return FieldDictionary["U_IAttr5"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr5"].Value = value;
            }
        }
        public int U_IAttr6
        {
            get
            {
                return FieldDictionary["U_IAttr6"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr6"].Value = value;
            }
        }
        public int U_IAttr7
        {
            get
            {
                return FieldDictionary["U_IAttr7"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr7"].Value = value;
            }
        }
        public int U_IAttr8
        {
            get
            {
                return FieldDictionary["U_IAttr8"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr8"].Value = value;
            }
        }
        public int U_IAttr9
        {
            get
            {
                return FieldDictionary["U_IAttr9"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr9"].Value = value;
            }
        }
        public int U_IAttr10
        {
            get
            {
                return FieldDictionary["U_IAttr10"].Value;
            }
            set
            {
                FieldDictionary["U_IAttr10"].Value = value;
            }
        }
        /// <summary>
        /// Ten double attributes, U_NAttr1 to U_NAttr10, the last group of mapped columns.
        /// </summary>
        public double U_NAttr1
        {
            get
            {
                return FieldDictionary["U_NAttr1"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr1"].Value = value;
            }
        }
        public double U_NAttr2
        {
            get
            {
                return FieldDictionary["U_NAttr2"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr2"].Value = value;
            }
        }
        public double U_NAttr3
        {
            get
            {
                return FieldDictionary["U_NAttr3"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr3"].Value = value;
            }
        }
        public double U_NAttr4
        {
            get
            {
                return FieldDictionary["U_NAttr4"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr4"].Value = value;
            }
        }
        public double U_NAttr5
        {
            get
            {
                return FieldDictionary["U_NAttr5"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr5"].Value = value;
            }
        }
        public double U_NAttr6
        {
            get
            {
                return FieldDictionary["U_NAttr6"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr6"].Value = value;
            }
        }
        public double U_NAttr7
        {
            get
            {
                return FieldDictionary["U_NAttr7"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr7"].Value = value;
            }
        }
        public double U_NAttr8
        {
            get
            {
                return FieldDictionary["U_NAttr8"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr8"].Value = value;
            }
        }
        public double U_NAttr9
        {
            get
            {
                return FieldDictionary["U_NAttr9"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr9"].Value = value;
            }
        }
        /// <summary>
        /// To add a column, add a property keyed by its exact column name. If it must stay editable
        /// after Add, also add that key to FieldsThatCanBeChanged.
        /// </summary>
        public double U_NAttr10
        {
            get
            {
                return FieldDictionary["U_NAttr10"].Value;
            }
            set
            {
                FieldDictionary["U_NAttr10"].Value = value;
            }
        }
    }
}
