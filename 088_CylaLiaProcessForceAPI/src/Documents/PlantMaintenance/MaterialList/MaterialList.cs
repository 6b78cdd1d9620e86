/*
 * Defines a master-data business object for material lists, with header fields held in a field
 * dictionary and rows held in one child collection keyed by the items table name. Before an add or
 * an update, Validate requires a code. It then checks each row that names an item against the
 * warehouses allowed for that item, fetched in one call for the distinct item codes. Deletion
 * first asks the plant maintenance delete manager and falls back to the base rule only when that
 * manager gives no answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList {
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.PlantMaintenance)]
    class MaterialList : UDOBean, IMaterialList {
        public MaterialList() : base() {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // The child key and its table name are the same constant, and the Items property looks
            // up this key, so this entry and the Childs entry below must use the same key.
            ChildDictionary = new Dictionary<string, string> { { MaterialListChild.Items, MaterialListChild.Items } };
            UDOCode = "CT_PF_MatList";
            TableName = "CT_PF_OMLT";
            List_DynamicFields = new Dictionary<string, string>();
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add(MaterialListChild.Items, new Item(true, this));
        }

        protected override bool BeforeAdd() {
            try {
                // Validation runs before the base hook, so an invalid list throws and the base add
                // logic is never reached.
                Validate();
                return base.BeforeAdd();
            }
            catch (Exception ex) { throw; }
        }

        protected override bool BeforeUpdate() {
            try {
                Validate();
                return base.BeforeUpdate();
            }
            catch (Exception ex) { throw; }
        }

        public override void FillAllUserDataSource(Form form) {
            base.FillAllUserDataSource(form);
        }

        void Validate() {
            if (string.IsNullOrEmpty(Code)) throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MaterialList_CodeIsNotDefinedError"));

            // Null or empty codes are dropped and duplicates are merged, so the lookup gets each
            // item once; rows A/W1, A/W2 and an empty row send only A.
            var itemsCodes = Items.Select(p => p.U_ItemCode).Distinct().Where(p => !string.IsNullOrEmpty(p));
            var map = CylaLia.Core.DI.Tools.ItemUtils.GetItemWarehouses(Token, itemsCodes);
            // Rows with no item code skip the check. An item missing from the map and a warehouse
            // not listed for it raise the same message, with the warehouse first and then the
            // item.
            foreach (var item in Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode))) {
                if (!map.ContainsKey(item.U_ItemCode)) {
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode));
                }
                if (!map[item.U_ItemCode].Contains(item.U_WhsCode)) {
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode));
                }
            }
        }

        public override bool CanDelete() {
            // Any non-null answer from the manager is final, including true; only null leaves the
            // decision to the base class.
            var res = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.MaterialList);
            if (res != null)
                return (bool)res;
            return base.CanDelete();
        }
        public override int Delete() {
            try {
                // A refused deletion throws a translated message instead of returning a result
                // code.
                if (!CanDelete())
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MaterialList_CannotDeleteThisEntry", Code));
                return base.Delete();
            }
            catch (Exception ex) {
                throw;
            }
        }

        #region Properties
        public string Code {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Name {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        public string U_Description {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }
        public string U_Class {
            get { return FieldDictionary["U_Class"].Value; }
            set { FieldDictionary["U_Class"].Value = value; }
        }
        public IItem Items {
            get {
                // The current child is cast with as, so this returns null if that child does not
                // implement IItem.
                return Childs[MaterialListChild.Items].CurrentChild as IItem;
            }
            set {
                Childs[MaterialListChild.Items].CurrentChild = value as ChildBeans;
            }
        }


        #endregion
    }

    class MaterialListChild {
        /// <summary>
        /// Child table name, also used as the key in ChildDictionary and Childs.
        /// </summary>
        public const string Items = "CT_PF_MLT1";
    }
}
