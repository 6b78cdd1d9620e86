/*
 * Represents a forecast master-data record whose header values live in the inherited
 * FieldDictionary, keyed by column name, with one child collection of rows. Before an add, it
 * generates a code for the table, copies it into Code and Name, then validates the required header
 * fields and the date range. Before an update, only validation runs. A failed check throws a
 * UDOException with a translated message, so the base hook is never reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.MRP.Forecast
{
    [RequireLicence(RequiredLicenceType.pfBasicPremium)]
    class Forecast : UDOBean, IForecast
    {
        #region "UDO properties"

        /// <summary>
        /// Like every property in this region, this passes straight through to the FieldDictionary
        /// entry of the same column name. On add, Generate overwrites whatever was set here.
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
        public string U_ForecastCode
        {
            get
            {
                return FieldDictionary["U_ForecastCode"].Value;
            }
            set
            {
                FieldDictionary["U_ForecastCode"].Value = value;
            }
        }
        public string U_ForecastName
        {
            get
            {
                return FieldDictionary["U_ForecastName"].Value;
            }
            set
            {
                FieldDictionary["U_ForecastName"].Value = value;
            }
        }
        public DateTime U_StartDate
        {
            get
            {
                return FieldDictionary["U_StartDate"].Value;
            }
            set
            {
                FieldDictionary["U_StartDate"].Value = value;
            }
        }
        public DateTime U_EndDate
        {
            get
            {
                return FieldDictionary["U_EndDate"].Value;
            }
            set
            {
                FieldDictionary["U_EndDate"].Value = value;
            }
        }
        public string U_OwnerCode
        {
            get
            {
                return FieldDictionary["U_OwnerCode"].Value;
            }
            set
            {
                FieldDictionary["U_OwnerCode"].Value = value;
            }
        }
        /// <summary>
        /// The attribute only records Monthly as the default. The getter still returns whatever the
        /// field holds.
        /// </summary>
        [DefaultValue(ViewType.Monthly)]
        public ViewType U_View
        {
            get
            {
                return FieldDictionary["U_View"].Value;
            }
            set
            {
                FieldDictionary["U_View"].Value = value;
            }
        }
        /// <summary>
        /// The getter casts with 'as', so it yields null when the current child is not an IRows.
        /// The setter likewise stores null when the value is not a ChildBeans. Both rely on the
        /// ForecastIds.Rows entry that the constructor adds to Childs.
        /// </summary>
        public IRows Rows { get => Childs[ForecastIds.Rows].CurrentChild as IRows; set => Childs[ForecastIds.Rows].CurrentChild = value as ChildBeans; }
        #endregion

        public Forecast() : base()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // The same id serves as both key and value, and it matches the key used in Childs
            // below.
            ChildDictionary = new Dictionary<string, string>() { { ForecastIds.Rows, ForecastIds.Rows } };
            UDOCode = "CT_PF_Forecast";
            TableName = "CT_PF_OMFC";
            List_DynamicFields = new Dictionary<string, string>();
            Childs = new Dictionary<string, ChildBeans>() { { ForecastIds.Rows, new Rows(true, this) } };
        }

        /// <summary>
        /// Generate runs before Validate, so the code exists before any checks. An exception from
        /// either one skips base.BeforeAdd.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Generate();
            Validate();
            return base.BeforeAdd();
        }
        /// <summary>
        /// Generate is not called here, so an update keeps the Code and Name that the record
        /// already has.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Empty override: nothing is copied into the form's user data sources.
        /// </summary>
        public override void FillAllUserDataSource(Form form)
        {
        }

        private void Generate()
        {
            // The generator is built from this record's table name and uses the inherited Token. A
            // null or empty result aborts the add.
            string code = new CodeGenerator(TableName).GenerateCode(Token);
            if(string.IsNullOrEmpty(code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
            }

            Code = code;
            // Name is given the same generated value, so the two always match after an add.
            Name = code;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. For example, a record missing
        /// both its name and its owner reports only the missing name.
        /// </summary>
        private void Validate()
        {
            if(string.IsNullOrEmpty(U_ForecastCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_ForecastCodeIsNotDefined"), UDOCode);
            }

            if(string.IsNullOrEmpty(U_ForecastName))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_ForecastNameIsNotDefined"), UDOCode);
            }

            if(string.IsNullOrEmpty(U_OwnerCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_ForecastOwnerCodeIsNotDefined"), UDOCode);
            }

            // A date counts as unset when it is DateTime.MinValue, DateTime.MaxValue, or its
            // date is 1899-12-30. Each case raises the same "not defined"
            // error.
            if(U_StartDate == DateTime.MinValue || U_StartDate == DateTime.MaxValue
                || U_StartDate.Date == new DateTime(1899, 12, 30))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_StartDateIsNotDefined"), UDOCode);
            }

            if(U_EndDate == DateTime.MinValue || U_EndDate == DateTime.MaxValue
                || U_EndDate.Date == new DateTime(1899, 12, 30))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_EndDateIsNotDefined"), UDOCode);
            }

            // Only a strictly later start fails, so a forecast whose start and end fall on the
            // same day passes.
            if(U_StartDate > U_EndDate)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Forecast_StartDateIsInvalid"), UDOCode);
            }
        }
    }

    /// <summary>
    /// Holds the child table id that is shared by ChildDictionary, Childs and the Rows property.
    /// </summary>
    class ForecastIds
    {
        public const string Rows = "CT_PF_MFC1";
    }
}
