/*
 * Holds a master-data trade record that needs the maintenance licence and has two child
 * collections, rates and qualifications. The constructor sets the record's table and code and
 * registers one child bean per child table. Adding and updating both run Validate first, and
 * Delete first asks CanDelete. The field properties read and write the inherited FieldDictionary
 * by key. Rates and Qualifications expose the current row of each child bean.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using Newtonsoft.Json;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    /// <summary>
    /// These child table names are the keys in both ChildDictionary and Childs, so the Rates and
    /// Qualifications properties only find their bean while the keys match.
    /// </summary>
    class TradeChild
    {
        public const string Rates = "CT_PF_TRD1";
        public const string Qualifications = "CT_PF_TRD2";
    }

    /**
      * Trade
      * Represents of Trade.
      */
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.Maintenance)]
    class Trade : UDOBean, ITrade
    {
        /**
        * Trade(void) Constructor
        * Constructs new instance of Trade with default settings.
        */
        public Trade()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            ChildDictionary = new Dictionary<string, string>(1)
                {
                    { TradeChild.Rates, TradeChild.Rates }, {TradeChild.Qualifications, TradeChild.Qualifications }
                };
            UDOCode = "CT_PF_Trade";
            TableName = "CT_PF_OTRD";
            List_DynamicFields = new Dictionary<string, string>(1)
            {
            };
            // Each child bean is built with this trade as its parent. Its key repeats the
            // TradeChild constant so lookups by constant succeed.
            Childs = new Dictionary<string, ChildBeans>(1)
            {
                { "CT_PF_TRD1", new Rate(true, this) },
                { "CT_PF_TRD2", new Qualification(true, this) }
            };
        }
        /// <summary>
        /// Validate throws instead of returning false, so an invalid record stops the add before
        /// the base logic runs.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {

        }
        private void Validate()
        {
            // Only null or empty is rejected, so a code made only of spaces passes this check.
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Trade_CodeIsNotDefinedError"));
            }

            // The class is optional. A blank value skips the lookup; otherwise it must be one of
            // the classes GetClasses returns for "TR".
            if (!string.IsNullOrWhiteSpace(U_Class) && !MaintenanceOrderTools.GetClasses(Token, "TR").Contains(U_Class))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PlantMaintenance_ClassCodeIsIncorrect", U_Class));
            }
        }
        public override int Delete()
        {
            if (!CanDelete())
            {
                throw new Exception(Translation.GetTranslatedMessage( "CT_PF_Trade_CannotDeleteThisEntry",Code));
            }
            return base.Delete();
        }

        /// <summary>
        /// A non-null answer from the delete manager decides on its own, whatever the base rule
        /// says. Only null falls back to base.CanDelete.
        /// </summary>
        public override bool CanDelete()
        {
            bool? result = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.Trade);
            if (result != null)
                return result.Value;
            return base.CanDelete();
        }

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }

        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public string U_Class
        {
            get { return FieldDictionary["U_Class"].Value; }
            set { FieldDictionary["U_Class"].Value = value; }
        }

        /// <summary>
        /// Because of the "as" casts, the getter yields null when the current child is not an
        /// IRate. The setter stores null for any value that is not a ChildBeans.
        /// </summary>
        public IRate Rates {
            get { return (Childs[TradeChild.Rates].CurrentChild as IRate); }
            set { Childs[TradeChild.Rates].CurrentChild = (value as ChildBeans); }
        }

        public IQualification Qualifications
        {
            get { return (Childs[TradeChild.Qualifications].CurrentChild as IQualification); }
            set { Childs[TradeChild.Qualifications].CurrentChild = (value as ChildBeans); }
        }
    }
}
