/*
 * Holds one attribute record bound to the CT_SR_Attribute object and the CT_SR_OSAT table, and
 * each property reads or writes the entry of the same name in the inherited FieldDictionary. The
 * add and update hooks both run Validate. Validate throws a UDOException at the first rule that
 * fails and does not return false. Deletion and type changes are refused while IsUsedInTemplate is
 * true, and that property queries DataValidation with the current Token and Code on every read.
 * GetMaxLengthForType supplies the length limit for each type letter, both for the check and for
 * the error text.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using static CylaLia.Serialization.Tools.Tools;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationAttribute
{
    public class SerializationAttribute : UDOBean, ISerializationAttribute
    {
        /// <summary>
        /// Sets the object code and table name the base bean works against, and starts with empty
        /// child collections, so nothing here registers child tables.
        /// </summary>
        public SerializationAttribute()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_Attribute";
            TableName = "CT_SR_OSAT";
            ChildDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Validation runs before the base add, so an invalid record throws before base.BeforeAdd
        /// is reached.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Each call to IsUsedInTemplate runs a fresh template lookup, so the answer reflects the
        /// data at delete time.
        /// </summary>
        public override bool CanDelete()
        {
            if (IsUsedInTemplate)
            {
                throw new UDOException("Attribute is already used in Template and can't be deleted", UDOCode);
            }
            return base.CanDelete();
        }

        protected override bool BeforeUpdate()
        {
            // IsUsedInTemplate is checked first, so the template lookup runs on every update even
            // when U_Type is unchanged. Only a change to U_Type is blocked, and other fields of a
            // used attribute can still be edited as long as they pass Validate.
            if (IsUsedInTemplate && FieldDictionary.IsValueChanged("U_Type"))
            {
                throw new UDOException("Attribute is already used in Template. It is not posiblle to change its type", UDOCode);
            }
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Either returns true or throws, and both callers ignore the return value. The rules run
        /// in order, so only the first violation is reported.
        /// </summary>
        protected bool Validate()
        {
            if (string.IsNullOrWhiteSpace(U_Type))
            {
                throw new UDOException("Type of attribute needs to be specified", UDOCode);
            }
            // Zero means no UNP sequence. Any non-zero value requires both trim bounds to be
            // positive.
            if (U_UNPSequence != 0)
            {
                if (U_UNPSequence < 0)
                {
                    throw new UDOException("UNP Sequence must be an integer greater or equal to 1", UDOCode);
                }

                if (U_TrimFrom <= 0 || U_TrimTo <= 0)
                {
                    throw new UDOException("Fields Trim From and Trim To are required when UNP Sequence value is filled in", UDOCode);
                }
            }

            // Trim bounds are compared only when TrimFrom is set. Equal bounds pass, so TrimFrom 4
            // with TrimTo 4 selects a single position.
            if (U_TrimFrom > 0)
            {
                if (U_TrimFrom > U_TrimTo)
                {
                    throw new UDOException("Trim To can't be bigger or equal to Trim From", UDOCode);
                }
            }

            // An unknown type letter reaches IsLengthCorrect only here, so with U_Length 0 an
            // unrecognised U_Type passes validation.
            if (U_Length > 0)
            {
                if (!IsLengthCorrect(U_Type, U_Length))
                {
                    var maxLength = GetMaxLengthForType(U_Type);
                    throw new UDOException($"Maximum length bigger than allowed '{maxLength}' for selected type.", UDOCode);
                }
                // The trim range is inclusive. TrimFrom 3 with TrimTo 8 gives 6 characters, so a
                // U_Length of 5 fails and 6 or more passes.
                var trimLength = (U_TrimTo - U_TrimFrom) + 1;
                if (U_Length < trimLength)
                {
                    throw new UDOException("Length after trim can't be bigger than maximum length", UDOCode);
                }
            }

            // A source field is meaningful only together with a data source, and a data source
            // without a source field is allowed.
            if (!string.IsNullOrWhiteSpace(U_SourceField))
            {
                if (string.IsNullOrWhiteSpace(U_DataSource))
                {
                    throw new UDOException("Please provide Data Source if you want to specify Source Field", UDOCode);
                }
            }
            return true;
        }

        /// <summary>
        /// "S" accepts any length. Every other known letter passes when the length is at most its
        /// maximum. For example, "T" with length 5 fails against 4, and "I" with 11 passes.
        /// </summary>
        private bool IsLengthCorrect(string type, int length)
        {
            switch (type)
            {
                case "S":
                    return true;

                case "D":
                    return GetMaxLengthForType(type) >= length;

                case "T":
                    return GetMaxLengthForType(type) >= length;

                case "I":
                    return GetMaxLengthForType(type) >= length;

                case "F":
                    return GetMaxLengthForType(type) >= length;

                default:
                    throw new UDOException("Incorrect type.", UDOCode);
            }
        }

        /// <summary>
        /// A null result means no limit and is returned only for "S". IsLengthCorrect handles "S"
        /// before any comparison, so the null is never compared.
        /// </summary>
        private int? GetMaxLengthForType(string type)
        {
            switch (type)
            {
                case "S":
                    return null;

                case "D":
                    return 10;

                case "T":
                    return 4;

                case "I":
                    return 11;

                case "F":
                    return 20;

                default:
                    throw new UDOException("Incorrect type.", UDOCode);
            }
        }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }

        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }

        public string Canceled { get { return FieldDictionary["Canceled"].Value; } }

        public string Transfered { get { return FieldDictionary["Transfered"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }

        /// <summary>
        /// A null stored value maps to DateTime.MinValue here and in CreateTime. UpdateDate and
        /// UpdateTime have no such fallback.
        /// </summary>
        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; } set { FieldDictionary["CreateDate"].Value = value; } }

        /// <summary>
        /// The TimeType attribute marks this DateTime as carrying a time of day under the separate
        /// CreateTime field, apart from the date part in CreateDate.
        /// </summary>
        [TimeType]
        public DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; } set { FieldDictionary["CreateTime"].Value = value; } }

        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }

        [TimeType]
        public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }

        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }

        public string U_Type { get { return FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }

        public int U_Length { get { return FieldDictionary["U_Length"].Value; } set { FieldDictionary["U_Length"].Value = value; } }

        public string U_GS1Dsc { get { return FieldDictionary["U_GS1Dsc"].Value; } set { FieldDictionary["U_GS1Dsc"].Value = value; } }

        public string U_DataSource { get { return FieldDictionary["U_DataSource"].Value; } set { FieldDictionary["U_DataSource"].Value = value; } }

        public string U_SourceField { get { return FieldDictionary["U_SourceField"].Value; } set { FieldDictionary["U_SourceField"].Value = value; } }

        public string U_Direction { get { return FieldDictionary["U_Direction"].Value; } set { FieldDictionary["U_Direction"].Value = value; } }

        public int U_TrimFrom { get { return FieldDictionary["U_TrimFrom"].Value; } set { FieldDictionary["U_TrimFrom"].Value = value; } }

        public int U_TrimTo { get { return FieldDictionary["U_TrimTo"].Value; } set { FieldDictionary["U_TrimTo"].Value = value; } }

        public string U_ClusteringID { get { return FieldDictionary["U_ClusteringID"].Value; } set { FieldDictionary["U_ClusteringID"].Value = value; } }

        public string U_MGRPO { get { return FieldDictionary["U_MGRPO"].Value; } set { FieldDictionary["U_MGRPO"].Value = value; } }

        public string U_MGRMOR { get { return FieldDictionary["U_MGRMOR"].Value; } set { FieldDictionary["U_MGRMOR"].Value = value; } }

        public string U_DisplayInWMS { get { return FieldDictionary["U_DisplayInWMS"].Value; } set { FieldDictionary["U_DisplayInWMS"].Value = value; } }

        public string U_CommonWMS { get { return FieldDictionary["U_CommonWMS"].Value; } set { FieldDictionary["U_CommonWMS"].Value = value; } }

        public string U_MandatoryScanWMS { get { return FieldDictionary["U_MandatoryScanWMS"].Value; } set { FieldDictionary["U_MandatoryScanWMS"].Value = value; } }

        public string U_DescriptionWMS { get { return FieldDictionary["U_DescriptionWMS"].Value; } set { FieldDictionary["U_DescriptionWMS"].Value = value; } }

        public string U_DefaultValue { get { return FieldDictionary["U_DefaultValue"].Value; } set { FieldDictionary["U_DefaultValue"].Value = value; } }

        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        public string U_UseSQLQuery { get { return FieldDictionary["U_UseSQLQuery"].Value; } set { FieldDictionary["U_UseSQLQuery"].Value = value; } }

        public string U_SQLQuery { get { return FieldDictionary["U_SQLQuery"].Value; } set { FieldDictionary["U_SQLQuery"].Value = value; } }

        /// <summary>
        /// Compared with zero in Validate, where 0 means not used and negative values are rejected.
        /// </summary>
        public int U_UNPSequence { get { return FieldDictionary["U_UNPSequence"].Value; } set { FieldDictionary["U_UNPSequence"].Value = value; } }

        /// <summary>
        /// Not cached, so every read is a separate call to DataValidation. A record with an empty
        /// Code is still passed through as it stands.
        /// </summary>
        public bool IsUsedInTemplate
        {
            get
            {
                return DataValidation.CheckIfAttributeIsUsedInTemplates(Token, Code);
            }
        }
    }
}
