/*
 * Exposes the columns of one record as typed properties, each a thin wrapper over an entry of the
 * inherited FieldDictionary, and sets up the base bean in its constructor. The constructor gives
 * the base class its object code, its table name, a document type and empty child maps. Every
 * getter and setter reads or writes the dictionary entry directly, so the class keeps no values of
 * its own. Callers therefore see exactly what the shared FieldDictionary holds at the moment of
 * access.
 */
using CylaLia.Core2.Beans;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.StorageUnitAction.Lines
{
    public class StorageUnitActionLines : AutoIncrementBean, IStorageUnitActionLines
    {
        #region --- UDF

        /// <summary>
        /// Code is the one key without the U_ prefix; every other property uses a U_-prefixed key.
        /// The key string, not the property name, decides which field is touched, so renaming a
        /// property leaves the stored column unchanged.
        /// </summary>
        public int Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        /// <summary>
        /// Like every property here, the getter returns the entry's current Value, and the setter
        /// writes back into that same entry. Two properties pointing at one key would therefore
        /// overwrite each other.
        /// </summary>
        public string TransactionId { get => FieldDictionary["U_TransactionId"].Value; set => FieldDictionary["U_TransactionId"].Value = value; }
        public string ActionState { get => FieldDictionary["U_ActionState"].Value; set => FieldDictionary["U_ActionState"].Value = value; }
        public string ActionStatus { get => FieldDictionary["U_ActionStatus"].Value; set => FieldDictionary["U_ActionStatus"].Value = value; }
        public string ActionType { get => FieldDictionary["U_ActionType"].Value; set => FieldDictionary["U_ActionType"].Value = value; }
        public string Whs { get => FieldDictionary["U_Whs"].Value; set => FieldDictionary["U_Whs"].Value = value; }
        public int BinAbs { get => FieldDictionary["U_BinAbs"].Value; set => FieldDictionary["U_BinAbs"].Value = value; }
        public string SUCode { get => FieldDictionary["U_SUCode"].Value; set => FieldDictionary["U_SUCode"].Value = value; }
        public string ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        /// <summary>
        /// The bean itself does not compare QuantityBaseUnit with MaxQuantityBaseUnit, so any value
        /// can be set on either.
        /// </summary>
        public double QuantityBaseUnit { get => FieldDictionary["U_QuantityBaseUnit"].Value; set => FieldDictionary["U_QuantityBaseUnit"].Value = value; }
        public string BatchNumber { get => FieldDictionary["U_BatchNumber"].Value; set => FieldDictionary["U_BatchNumber"].Value = value; }
        public string SerialNumber { get => FieldDictionary["U_SerialNumber"].Value; set => FieldDictionary["U_SerialNumber"].Value = value; }
        public int AbsEntry { get => FieldDictionary["U_AbsEntry"].Value; set => FieldDictionary["U_AbsEntry"].Value = value; }
        public int BaseDocEntry { get => FieldDictionary["U_BaseDocEntry"].Value; set => FieldDictionary["U_BaseDocEntry"].Value = value; }
        public int BaseDocLineNum { get => FieldDictionary["U_BaseDocLineNum"].Value; set => FieldDictionary["U_BaseDocLineNum"].Value = value; }
        public int BaseDocType { get => FieldDictionary["U_BaseDocType"].Value; set => FieldDictionary["U_BaseDocType"].Value = value; }
        public string Picker { get => FieldDictionary["U_Picker"].Value; set => FieldDictionary["U_Picker"].Value = value; }
        public int WMSLineNum { get => FieldDictionary["U_WMSLineNum"].Value; set => FieldDictionary["U_WMSLineNum"].Value = value; }
        public DateTime PickListDate { get => FieldDictionary["U_PickListDate"].Value; set => FieldDictionary["U_PickListDate"].Value = value; }
        public string CardCode { get => FieldDictionary["U_CardCode"].Value; set => FieldDictionary["U_CardCode"].Value = value; }
        public string Courier { get => FieldDictionary["U_Courier"].Value; set => FieldDictionary["U_Courier"].Value = value; }
        public double MaxQuantityBaseUnit { get => FieldDictionary["U_MaxQuantityBaseUnit"].Value; set => FieldDictionary["U_MaxQuantityBaseUnit"].Value = value; }
        public string NewSUMaster { get => FieldDictionary["U_NewSUMaster"].Value; set => FieldDictionary["U_NewSUMaster"].Value = value; }
        public string OldSUMaster { get => FieldDictionary["U_OldSUMaster"].Value; set => FieldDictionary["U_OldSUMaster"].Value = value; }
        public string RootSU { get => FieldDictionary["U_RootSU"].Value; set => FieldDictionary["U_RootSU"].Value = value; }
        public int PickAndPackLineNum { get => FieldDictionary["U_PickAndPackLineNum"].Value; set => FieldDictionary["U_PickAndPackLineNum"].Value = value; }
        public int PickAndPackEntry { get => FieldDictionary["U_PickAndPackEntry"].Value; set => FieldDictionary["U_PickAndPackEntry"].Value = value; }

        #endregion

        public StorageUnitActionLines()
        {
            // UDOCode and TableName are given the same string. Changing one without the other
            // would make the object code and the table name differ.
            UDOCode = "CT_WMS_OSUA";
            TableName = "CT_WMS_OSUA";
            DocumentType = UDOTypes.Document;
            // Both child maps start empty, so no child collections are registered for this bean.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
        }
    }
}
