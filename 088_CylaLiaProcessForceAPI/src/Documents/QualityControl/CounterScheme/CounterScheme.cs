/*
 * Maps one counter scheme record of the user-defined object table onto typed properties, each of
 * which reads and writes a named entry of the inherited FieldDictionary. The constructor binds the
 * object to its UDO code and table and gives it empty child and dynamic-field maps, so it has no
 * child rows. Adding or updating first runs Validate, which throws a translated error when Code is
 * empty. Delete throws a translated error unless CanDelete allows it, then defers to the base
 * delete.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Translations;


namespace CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme
{
    class CounterScheme : UDOBean, ICounterScheme
    {
        /// <summary>
        /// Code is the value Validate checks before add and update, and the value inserted into the
        /// error message when Delete refuses.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }

        /// <summary>
        /// DefaultValue attributes on these properties only carry metadata; the getters return
        /// whatever the stored field holds and do not fall back to the attribute value.
        /// </summary>
        [DefaultValue(CounterSchemeType.Occurrences)]
        public CounterSchemeType U_Type { get { return FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }
        public double U_Value { get { return FieldDictionary["U_Value"].Value; } set { FieldDictionary["U_Value"].Value = value; } }
        [DefaultValue(CounterSchemeUoMType.Transaction)]
        public CounterSchemeUoMType U_UoMType { get { return FieldDictionary["U_UoMType"].Value; } set { FieldDictionary["U_UoMType"].Value = value; } }

        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_GoodsReceiptPo { get { return FieldDictionary["U_GoodsReceiptPo"].Value; } set { FieldDictionary["U_GoodsReceiptPo"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_PenaltyQcTest { get { return FieldDictionary["U_PenaltyQcTest"].Value; } set { FieldDictionary["U_PenaltyQcTest"].Value = value; } }
        public double U_PenaltyCounterVal { get { return FieldDictionary["U_PenaltyCounterVal"].Value; } set { FieldDictionary["U_PenaltyCounterVal"].Value = value; } }
        [DefaultValue(CounterSchemeQcDocument.QualityControlTest)]
        public CounterSchemeQcDocument U_QcDocument { get { return FieldDictionary["U_QcDocument"].Value; } set { FieldDictionary["U_QcDocument"].Value = value; } }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_BusinessPartner { get { return FieldDictionary["U_BusinessPartner"].Value; } set { FieldDictionary["U_BusinessPartner"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_TransactionType { get { return FieldDictionary["U_TransactionType"].Value; } set { FieldDictionary["U_TransactionType"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Item { get { return FieldDictionary["U_Item"].Value; } set { FieldDictionary["U_Item"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Revision { get { return FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_TestProtocol { get { return FieldDictionary["U_TestProtocol"].Value; } set { FieldDictionary["U_TestProtocol"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Batch { get { return FieldDictionary["U_Batch"].Value; } set { FieldDictionary["U_Batch"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Serial { get { return FieldDictionary["U_Serial"].Value; } set { FieldDictionary["U_Serial"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        public CounterScheme()
            : base()
        {
            // The UDO code and table name set here identify which stored object and table this
            // bean reads and writes.
            this.NewMechanism = true;
            UDOCode = "CT_PF_CtScheme";
            TableName = "CT_PF_OCTR";
            // Each map is created empty with a capacity of one, so no child tables or dynamic
            // fields are registered for this object.
            Childs = new Dictionary<string, ChildBeans>(1); ;
            ChildDictionary = new Dictionary<string, string>(1); ;
            List_DynamicFields = new Dictionary<string, string>(1); ;
        }

        /// <summary>
        /// Left empty, so filling a form's user data sources from this object changes nothing on
        /// the form.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {


        }

        /// <summary>
        /// Validate reports failure by throwing instead of returning false, so true is returned
        /// only after Code has passed the check.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            return true;
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return true;
        }

        private void Validate()
        {
            // Only null and "" fail here; a whitespace-only Code such as " " passes, because
            // IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Counter_CodeIsNotDefinedError"));
        }

        public override int Delete()
        {
            // The check runs before base.Delete, so a refused entry is never passed to the base
            // delete; the message includes Code to name the entry.
            if (!CanDelete())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Counter_CannotDeleteThisEntry", Code));
            return base.Delete();
        }

        /// <summary>
        /// Adds no rule of its own and returns the base answer, which Delete then uses to decide
        /// whether to throw.
        /// </summary>
        public override bool CanDelete()
        {
            return base.CanDelete();
        }

    }


}
