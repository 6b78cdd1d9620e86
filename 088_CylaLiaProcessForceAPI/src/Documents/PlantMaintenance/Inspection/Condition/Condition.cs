/*
 * Holds one inspection condition record, bound in its constructor to a user-defined object code
 * and table, and enforces that code and description are filled before add or update. Each property
 * reads and writes the inherited field dictionary under its own name. The class attribute requires
 * an extended licence.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition {
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;
    using System;
    using PostSharp.Patterns.Diagnostics;

    [RequireLicence(RequiredLicenceType.Extended)]
    class Condition : UDOBean, ICondition {
        [Log(AttributeExclude = true)]
        public Condition() : base() {
          NewMechanism = true;
          this.UDOCode = "CT_PF_InsCond";
          this.TableName = "CT_PF_OICN";
          // Both child collections start empty, so no child tables are registered for this object.
          this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
          this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        /// <summary>
        /// Validate throws on a missing value and the catch rethrows it unchanged, so add is
        /// stopped by the exception rather than by returning false.
        /// </summary>
        protected override bool BeforeAdd() {
          try {
            Validate();
            return true;
          }
          catch (Exception e) {
            throw;
          }
        }
        protected override bool BeforeUpdate() {
           try {
            Validate();
            return true;
          }
          catch (Exception e) {
            throw;
          }

        }
        /// <summary>
        /// CanDelete's result is ignored here and it returns true, so deletion goes straight to the
        /// base.
        /// </summary>
        public override int Delete() {
            try {
                CanDelete();
                return base.Delete();
            }
            catch (Exception e) {
                throw;
            }
        }
        /// <summary>
        /// Intentionally empty: no form data sources are filled.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form) {
        }
        private void Validate() {
            // Code is checked first, so a record missing both values reports only the code error.
            if (string.IsNullOrEmpty(Code)) {
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_CodeIsNotDefinedError"));
            }
            if (string.IsNullOrEmpty(U_Description)) {
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Class_DescriptionIsNotDefinedError"));
            }
        }

        public bool CanDelete() {
            return true;
        }
        public string Code {
            // The key comes from nameof, so renaming a property changes which field it reads and
            // writes.
            get => FieldDictionary[nameof(Code)].Value;
            set => FieldDictionary[nameof(Code)].Value = value;
        }
        public string Name {
            get => FieldDictionary[nameof(Name)].Value;
            set => FieldDictionary[nameof(Name)].Value = value;
        }
        public string U_Description {
            get => FieldDictionary[nameof(U_Description)].Value;
            set => FieldDictionary[nameof(U_Description)].Value = value;
        }
        public string U_ClassCode {
            get => FieldDictionary[nameof(U_ClassCode)].Value;
            set => FieldDictionary[nameof(U_ClassCode)].Value = value;
        }
    }
}
