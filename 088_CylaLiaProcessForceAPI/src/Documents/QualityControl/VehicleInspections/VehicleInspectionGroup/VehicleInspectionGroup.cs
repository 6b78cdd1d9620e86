/*
 * Defines a master-data record for a vehicle inspection group. Its typed properties read and write
 * values kept in the inherited FieldDictionary, each under a fixed string key. The constructor
 * sets the record kind, the UDO code and the table name, and creates empty child and dynamic-field
 * dictionaries. Before an add, the user-entered group code U_VGrpCode must be non-empty, and a
 * generator bound to the same table then fills both Code and Name before the base hook runs.
 * Updates enforce the same group-code rule but leave Code and Name untouched, and deletion is left
 * to a shared quality-control helper keyed by the group code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup
{
    /// <summary>
    /// The licence requirement and the PostSharp Log aspect are attached declaratively, so the
    /// class body contains no licence or logging code of its own.
    /// </summary>
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    [Log]
    internal class VehicleInspectionGroup : UDOBean, IVehicleInspectionGroup
    {
        /// <summary>
        /// Only configures inherited settings; no field values are assigned here, so every property
        /// starts with whatever the base class puts into FieldDictionary.
        /// </summary>
        public VehicleInspectionGroup() : base()
        {
            this.NewMechanism = true;
            this.DocumentType = UDOTypes.MasterData;
            // A capacity of 1 only sizes the initial storage. These dictionaries start empty, and
            // nothing in this class adds child tables or dynamic fields to them.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
            // UDOCode is also passed as the second argument of every UDOException thrown below, so
            // validation errors from this record carry this code.
            this.UDOCode = "CT_PF_VehInspGrp";
            // The same table name appears again as a literal in BeforeAdd, where it is passed to
            // the code generator, so a rename must change both places together.
            this.TableName = "CT_PF_OCVR";
            this.List_DynamicFields = new Dictionary<string, String>(1);
        }

        #region IBeanMembers
        /// <param name="Code">&lt;UnitName&gt;Inspection Group Code&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Kod Grupy Inspekcji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1050;&amp;#1086;&amp;#1076; &amp;#1075;&amp;#1088;&amp;#1091;&amp;#1087;&amp;#1087;&amp;#1099; &amp;#1080;&amp;#1085;&amp;#1089;&amp;#1087;&amp;#1077;&amp;#1082;&amp;#1094;&amp;#1080;&amp;#1080;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>String</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>1</summary>
        public String Code { get { return (String)this.FieldDictionary["Code"].Value; } set { this.FieldDictionary["Code"].Value = value; } }

        /// <param name="Name">&lt;UnitName&gt;Inspection Group Name&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Nazwa Grupy Inspekcji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1053;&amp;#1072;&amp;#1079;&amp;#1074;&amp;#1072;&amp;#1085;&amp;#1080;&amp;#1077; &amp;#1075;&amp;#1088;&amp;#1091;&amp;#1087;&amp;#1087;&amp;#1099; &amp;#1080;&amp;#1085;&amp;#1089;&amp;#1087;&amp;#1077;&amp;#1082;&amp;#1094;&amp;#1080;&amp;#1080;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>String</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>2</summary>
        public String Name { get { return (String)this.FieldDictionary["Name"].Value; } set { this.FieldDictionary["Name"].Value = value; } }
        /// <param name="DocEntry">&lt;UnitName&gt;DocEntry&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;DocEntry&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1053;&amp;#1086;&amp;#1084;&amp;#1077;&amp;#1088; &amp;#1079;&amp;#1072;&amp;#1087;&amp;#1080;&amp;#1089;&amp;#1080;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Size</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>3</summary>
        public Int32 DocEntry { get { return this.FieldDictionary["DocEntry"].Value; } set { this.FieldDictionary["DocEntry"].Value = value; } }

        /// <param name="Canceled">&lt;UnitName&gt;Canceled?&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Anulowane?&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1054;&amp;#1090;&amp;#1084;&amp;#1077;&amp;#1085;&amp;#1077;&amp;#1085;?&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Checkbox</summary>
        /// pbUIFieldHeight <summary>C(0,1)</summary>
        /// pbUIFieldPosition <summary>4</summary>
        public String Canceled { get { return (String)this.FieldDictionary["Canceled"].Value; } set { this.FieldDictionary["Canceled"].Value = value; } }

        /// <param name="Object">&lt;UnitName&gt;Object Type&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Typ obiektu&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1058;&amp;#1080;&amp;#1087; &amp;#1086;&amp;#1073;&amp;#1100;&amp;#1077;&amp;#1082;&amp;#1090;&amp;#1072;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>String</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>5</summary>
        public String Object { get { return (String)this.FieldDictionary["Object"].Value; } set { this.FieldDictionary["Object"].Value = value; } }

        /// <param name="LogInst">&lt;UnitName&gt;Instance of Log&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Instacja Logu&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1048;&amp;#1085;&amp;#1089;&amp;#1090;&amp;#1072;&amp;#1085;&amp;#1094;&amp;#1080;&amp;#1103; &amp;#1078;&amp;#1091;&amp;#1088;&amp;#1085;&amp;#1072;&amp;#1083;&amp;#1072;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Numeric</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>6</summary>
        public Int32 LogInst { get { return this.FieldDictionary["LogInst"].Value; } set { this.FieldDictionary["LogInst"].Value = value; } }

        /// <param name="UserSign">&lt;UnitName&gt;User Sign&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Sygnatura u\u017Cytkownika&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1057;&amp;#1080;&amp;#1075;&amp;#1085;&amp;#1072;&amp;#1090;&amp;#1091;&amp;#1088;&amp;#1072; &amp;#1087;&amp;#1086;&amp;#1083;&amp;#1100;&amp;#1079;&amp;#1086;&amp;#1074;&amp;#1072;&amp;#1090;&amp;#1077;&amp;#1083;&amp;#1103;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Numeric</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>7</summary>
        public Int32 UserSign { get { return this.FieldDictionary["UserSign"].Value; } set { this.FieldDictionary["UserSign"].Value = value; } }

        /// <param name="Transfered">&lt;UnitName&gt;Transfered&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Przes\u0142ane&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1055;&amp;#1077;&amp;#1088;&amp;#1077;&amp;#1074;&amp;#1077;&amp;#1076;&amp;#1077;&amp;#1085;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Checkbox</summary>
        /// pbUIFieldHeight <summary>C(0,1)</summary>
        /// pbUIFieldPosition <summary>8</summary>
        public String Transfered { get { return (String)this.FieldDictionary["Transfered"].Value; } set { this.FieldDictionary["Transfered"].Value = value; } }

        /// <param name="CreateDate">&lt;UnitName&gt;Created&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Utworzony&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1057;&amp;#1086;&amp;#1079;&amp;#1076;&amp;#1072;&amp;#1085;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Date</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>9</summary>
        public DateTime CreateDate { get { return this.FieldDictionary["CreateDate"].Value; } set { this.FieldDictionary["CreateDate"].Value = value; } }

        /// <param name="CreateTime">&lt;UnitName&gt;Created Time&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Czas utworzenia&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1042;&amp;#1088;&amp;#1077;&amp;#1084;&amp;#1103; &amp;#1089;&amp;#1086;&amp;#1079;&amp;#1076;&amp;#1072;&amp;#1085;&amp;#1080;&amp;#1103;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Numeric</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>10</summary>
        [TimeType]
        public DateTime CreateTime { get { return this.FieldDictionary["CreateTime"].Value; } set { this.FieldDictionary["CreateTime"].Value = value; } }

        /// <param name="UpdateDate">&lt;UnitName&gt;Last Update Date&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Data ostatniej aktualizacji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1044;&amp;#1072;&amp;#1090;&amp;#1072; &amp;#1087;&amp;#1086;&amp;#1089;&amp;#1083;&amp;#1077;&amp;#1076;&amp;#1085;&amp;#1077;&amp;#1075;&amp;#1086; &amp;#1086;&amp;#1073;&amp;#1085;&amp;#1086;&amp;#1074;&amp;#1083;&amp;#1077;&amp;#1085;&amp;#1080;&amp;#1103;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Date</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>11</summary>
        public DateTime UpdateDate { get { return this.FieldDictionary["UpdateDate"].Value; } set { this.FieldDictionary["UpdateDate"].Value = value; } }

        /// <param name="UpdateTime">&lt;UnitName&gt;Last Update Time&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Czas ostatniej aktualizacji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1042;&amp;#1088;&amp;#1077;&amp;#1084;&amp;#1103; &amp;#1087;&amp;#1086;&amp;#1089;&amp;#1083;&amp;#1077;&amp;#1076;&amp;#1085;&amp;#1077;&amp;#1075;&amp;#1086; &amp;#1086;&amp;#1073;&amp;#1085;&amp;#1086;&amp;#1074;&amp;#1083;&amp;#1077;&amp;#1085;&amp;#1080;&amp;#1103;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Numeric</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>12</summary>
        [TimeType]
        public DateTime UpdateTime { get { return this.FieldDictionary["UpdateTime"].Value; } set { this.FieldDictionary["UpdateTime"].Value = value; } }

        /// <param name="DataSource">&lt;UnitName&gt;Data source&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;&amp;#379;r&amp;#243;d&amp;#322;o danych&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1048;&amp;#1089;&amp;#1090;&amp;#1086;&amp;#1095;&amp;#1085;&amp;#1080;&amp;#1082; &amp;#1076;&amp;#1072;&amp;#1085;&amp;#1085;&amp;#1099;&amp;#1093;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>Size</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>13</summary>
        public String DataSource { get { return (String)this.FieldDictionary["DataSource"].Value; } set { this.FieldDictionary["DataSource"].Value = value; } }

        /// <param name="U_VGrpCode">&lt;UnitName&gt;Inspection Group Code&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Kod grupy inspekcji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1050;&amp;#1086;&amp;#1076; &amp;#1075;&amp;#1088;&amp;#1091;&amp;#1087;&amp;#1087;&amp;#1099; &amp;#1080;&amp;#1085;&amp;#1089;&amp;#1087;&amp;#1077;&amp;#1082;&amp;#1094;&amp;#1080;&amp;#1080;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>String</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>1</summary>
        public String U_VGrpCode { get { return (String)this.FieldDictionary["U_VGrpCode"].Value; } set { this.FieldDictionary["U_VGrpCode"].Value = value; } }

        /// <param name="U_VGrpName">&lt;UnitName&gt;Inspection Group Name&lt;/UnitName&gt;&lt;L_tr&gt;&lt;L_pl_PL&gt;Nazwa grupy inspekcji&lt;/L_pl_PL&gt;&lt;/L_tr&gt;&lt;L_ru&gt;&amp;#1053;&amp;#1072;&amp;#1079;&amp;#1074;&amp;#1072;&amp;#1085;&amp;#1080;&amp;#1077; &amp;#1075;&amp;#1088;&amp;#1091;&amp;#1087;&amp;#1087;&amp;#1099; &amp;#1080;&amp;#1085;&amp;#1089;&amp;#1087;&amp;#1077;&amp;#1082;&amp;#1094;&amp;#1080;&amp;#1080;&lt;/L_ru&gt;</param>
        /// pbUIFieldWidth <summary>String</summary>
        /// pbUIFieldHeight <summary>C(0,254)</summary>
        /// pbUIFieldPosition <summary>2</summary>
        public String U_VGrpName { get { return (String)this.FieldDictionary["U_VGrpName"].Value; } set { this.FieldDictionary["U_VGrpName"].Value = value; } }
        #endregion

        #region BeanEvents
        /// <summary>
        /// The answer comes entirely from QualityControlTools.GetDeletability, which receives the
        /// session token, this record's object type and the group code. No field of this instance
        /// other than U_VGrpCode affects the result.
        /// </summary>
        public override Boolean CanDelete()
        {
            bool canDelete;

            // Passes the user-entered U_VGrpCode, not the generated Code, so the deletability
            // lookup is keyed by the business code that the user sees.
            canDelete = QualityControlTools.GetDeletability(this.Token, ObjectTypes.VehicleInspectionGroup, this.U_VGrpCode);

            return canDelete;
        }

        /// <summary>
        /// The steps run in a fixed order: validate the group code, generate the key, write it into
        /// Code and Name, and only then call the base hook. Any exception before the last step
        /// stops the add, and the base logic never runs.
        /// </summary>
        protected override Boolean BeforeAdd()
        {
            // Null and empty both fail here, before the generator is called, so a record that
            // would be rejected does not trigger code generation.
            if (string.IsNullOrEmpty(this.U_VGrpCode))
            {
                // The message key is specific to this record type. It differs from the generic key
                // used when generation fails, which lets the two failures be told apart.
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_VehicleInspectionGroupUDO_CodeNotDefined"), UDOCode);
            }

            // The braces that follow only open a scope for the generated value; they add no
            // disposal or error handling around the generator.
            var generator = new CodeGenerator("CT_PF_OCVR");
            {
                // The generator is given the current session token and the table name passed to
                // its constructor, and it returns the string used as the record key.
                var generatedCode = generator.GenerateCode(Token);
                // A null or empty result aborts the add with the generic code-not-defined message.
                // This keeps an empty key from being written into Code and Name.
                if (string.IsNullOrEmpty(generatedCode))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
                }

                // The chained assignment stores the generated value in Name first and then in
                // Code. For example, if the generator returns "15", both Code and Name become
                // "15". Any Name supplied by the caller is overwritten, so a descriptive label
                // belongs in U_VGrpName.
                Code = Name = generatedCode;
            }

            // The base hook is called last, so it sees the already populated Code and Name values,
            // and its return value becomes the result of this method.
            return base.BeforeAdd();
        }

        /// <summary>
        /// Applies the same group-code rule as BeforeAdd but does not regenerate anything, so Code
        /// and Name keep the values set when the record was added.
        /// </summary>
        protected override Boolean BeforeUpdate()
        {
            // Clearing U_VGrpCode on an existing record is rejected here, so an update cannot
            // leave the group without its business code.
            if (string.IsNullOrEmpty(this.U_VGrpCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_VehicleInspectionGroupUDO_CodeNotDefined"), UDOCode);
            }

            // Runs only after the group-code check passes, and its return value becomes the result
            // of this method.
            return base.BeforeUpdate();
        }
        #endregion

    }
}
