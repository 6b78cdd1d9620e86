/*
 * Represents a serialization rule record that ties an optional item group, item code and revision
 * to a required template, with a position value. BeforeAdd and BeforeUpdate run Validate first, so
 * any invalid or duplicate rule throws UDOException before the base save logic runs. After a
 * successful add or update, UpdatePriorities asks SerializationTools to recalculate rule
 * positions, unless RecalculatePositions has been cleared beforehand. Each property reads or
 * writes the FieldDictionary entry named after its column and casts the stored object to the
 * property type.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using static CylaLia.Serialization.Tools.Tools;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationRule
{
    public class SerializationRule : UDOBean, ISerializationRule
    {
        /// <summary>
        /// Backing field for RecalculatePositions; it starts true, so every successful save
        /// recalculates positions unless a caller sets the flag to false before saving.
        /// </summary>
        private bool RecalcuatePositionsAfterSave = true;

        public SerializationRule()
        {
            // Childs and ChildDictionary start empty, so no child collections are registered for
            // this object.
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_Rule";
            TableName = "CT_SR_OSRU";
            ChildDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Positions are recalculated only when the add succeeded, so a failed add leaves the
        /// stored positions untouched.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                UpdatePriorities();
            }
        }

        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                UpdatePriorities();
            }
        }

        /// <summary>
        /// Shared by AfterAdd and AfterUpdate; the flag is read at call time, so it must be set
        /// before the save to have any effect.
        /// </summary>
        protected void UpdatePriorities()
        {
            if (RecalculatePositions)
                SerializationTools.RecalculateRulesPositions(Token);
        }

        protected override bool BeforeAdd()
        {
            // Validate throws rather than returning false, so an invalid rule aborts the add with
            // an exception and base.BeforeAdd is never reached.
            Validate();
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        private void Validate()
        {
            // Collects the names of the matching criteria that are set; only its Count is used, to
            // tell a default rule from a specific one in the duplicate message.
            List<string> itemCodeSet = new List<string>();

            if (string.IsNullOrWhiteSpace(Code))
                throw new UDOException("Code for rule needs to be specified.", "CT_SR_Rule");
            if(string.IsNullOrWhiteSpace(Name))
                throw new UDOException("Name for rule needs to be specified.", "CT_SR_Rule");

            // Values of -1 or less mean no item group; 0 and above are checked for existence, so a
            // group code of 0 counts as set.
            if (U_ItmsGrpCod > -1)
            {
                if (!DataValidation.CheckIfItemGroupExists(Token, U_ItmsGrpCod))
                    throw new UDOException($"Item Group with code: {U_ItmsGrpCod} don't exists.", "CT_SR_Rule");

                itemCodeSet.Add("U_ItmsGrpCod");
            }

            if(!string.IsNullOrWhiteSpace(U_ItemCode))
            {
                if (!DataValidation.CheckIfItemCodeExists(Token, U_ItemCode))
                    throw new UDOException("Item: " + U_ItemCode + " don't exists.", "CT_SR_Rule");
                itemCodeSet.Add(nameof(U_ItemCode));

                // A revision is checked against the item only when an item code is given; a
                // revision without an item is not looked up.
                if (!string.IsNullOrWhiteSpace(U_Revision))
                {
                    if (!DataValidation.CheckIfRevisionForItemCodeExists(Token, U_ItemCode, U_Revision))
                        throw new UDOException("Revision " + U_Revision + " for Item " + U_ItemCode + " don't exist.", "CT_SR_Rule");
                }
            }

            // The revision counts as a criterion even without an item code, so a rule with only a
            // revision is not reported as the default rule.
            if (!string.IsNullOrWhiteSpace(U_Revision))
            {
                itemCodeSet.Add(nameof(U_Revision));
            }

            if (string.IsNullOrWhiteSpace(U_TemplateCode))
                throw new UDOException("Template is required.", "CT_SR_Rule");
            if (!DataValidation.CheckIfTemplateExists(Token, U_TemplateCode))
                throw new UDOException("Template " + U_TemplateCode + " don't exists.", "CT_SR_Rule");

            // The duplicate check runs only after all existence checks pass, and it receives this
            // rule's Code together with the three criteria.
            if(DataValidation.CheckIfRuleForGroupItemRevisionAlradyExists(Token, U_ItmsGrpCod, U_ItemCode, U_Revision, Code))
            {
                // With no criteria set, for example group -1 and empty item and revision, the
                // clash is with the default rule.
                if(itemCodeSet.Count == 0)
                    throw new UDOException($"There is already default rule.", "CT_SR_Rule");
                else
                    throw new UDOException($"There is another rule with same Item Group: {U_ItmsGrpCod} Item: {U_ItemCode} Revision {U_Revision}", "CT_SR_Rule");
            }
        }

        public string Code
        {
            get { return (string)FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return (string)FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public int DocEntry
        {
            get { return (int)FieldDictionary["DocEntry"].Value; }
        }

        public string Canceled
        {
            get { return (string)FieldDictionary["Canceled"].Value; }
        }

        public string Transfered
        {
            get { return (string)FieldDictionary["Transfered"].Value; }
        }

        public string Object
        {
            get { return (string)FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return (int)FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int UserSign
        {
            get { return (int)FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        public DateTime CreateDate
        {
            // A null stored value is returned as DateTime.MinValue instead of failing the unboxing
            // cast.
            get { return (DateTime)(FieldDictionary["CreateDate"].Value ?? DateTime.MinValue); }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return (DateTime)(FieldDictionary["CreateTime"].Value ?? DateTime.MinValue); }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public DateTime UpdateDate
        {
            // Cast without a null fallback, so the stored value has to be a boxed DateTime when
            // read.
            get { return (DateTime)FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return (DateTime)FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return (string)FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }

        public int U_Position
        {
            // Unboxing requires the stored object to be a boxed int; a value of another numeric
            // type would make the cast throw.
            get { return (int)FieldDictionary["U_Position"].Value; }
            set { FieldDictionary["U_Position"].Value = value; }
        }

        public int U_ItmsGrpCod
        {
            get { return (int)FieldDictionary["U_ItmsGrpCod"].Value; }
            set { FieldDictionary["U_ItmsGrpCod"].Value = value; }
        }

        public string U_ItemCode
        {
            get { return (string)FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_Revision
        {
            get { return (string)FieldDictionary["U_Revision"].Value; }
            set { FieldDictionary["U_Revision"].Value = value; }
        }

        public string U_TemplateCode
        {
            get { return (string)FieldDictionary["U_TemplateCode"].Value; }
            set { FieldDictionary["U_TemplateCode"].Value = value; }
        }

        /// <summary>
        /// Wraps the private flag; setting it to false before a save skips the position
        /// recalculation in AfterAdd and AfterUpdate.
        /// </summary>
        public bool RecalculatePositions
        {
            get { return RecalcuatePositionsAfterSave; }
            set { RecalcuatePositionsAfterSave = value; }
        }
    }
}
