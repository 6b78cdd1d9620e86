/*
 * Models one packaging rule stored in table "@CT_WMS_OPCR". It is keyed by fields such as card,
 * item, revision, warehouse, bin and card location, and it carries a Type, a PackId and an integer
 * Rank. Every property stores its value in BaseModel's data store under the property's own name.
 * The constructor only sets the table and UdoKey, so no field has a default.
 */
using CylaLia.Base.Packaging;
using System;

namespace CustomCofiguration.PackagingSettings.Model
{
    public class PackagingRulesModel : BaseModel
    {
        /// <summary>
        /// TableName and UdoKey are assigned here, before any property is used, so the instance is
        /// bound to its table from creation.
        /// </summary>
        public PackagingRulesModel()
        {
            TableName = "@CT_WMS_OPCR";
            UdoKey = "CT_WMS_OPCR";
        }
        public string CardCode
        {
            get { return base.GetDataProperty("CardCode"); }
            set { base.SetDataProperty(value, "CardCode"); }
        }
        public string ItemCode
        {
            get { return base.GetDataProperty("ItemCode"); }
            set { base.SetDataProperty(value, "ItemCode"); }
        }
        public string Revision
        {
            get { return base.GetDataProperty("Revision"); }
            set { base.SetDataProperty(value, "Revision"); }
        }
        public string WhsCode
        {
            get { return base.GetDataProperty("WhsCode"); }
            set { base.SetDataProperty(value, "WhsCode"); }
        }
        public string BinCode
        {
            get { return base.GetDataProperty("BinCode"); }
            set { base.SetDataProperty(value, "BinCode"); ; }
        }
        public string CardLocation
        {
            get { return base.GetDataProperty("CardLocation"); }
            set { base.SetDataProperty(value, "CardLocation"); }
        }
        public string Type
        {
            get { return base.GetDataProperty("Type"); }
            set { base.SetDataProperty(value, "Type"); }
        }
        public string PackId
        {
            get { return base.GetDataProperty("PackId"); }
            set { base.SetDataProperty(value, "PackId"); }
        }
        /// <summary>
        /// Rank is the only integer property here, so the value stored under "Rank" has to be
        /// convertible to int when read back.
        /// </summary>
        public int Rank
        {
            get { return base.GetDataProperty("Rank"); }
            set { base.SetDataProperty(value, "Rank"); }
        }
        public string LogBoxes
        {
            get { return base.GetDataProperty("LogBoxes"); }
            set { base.SetDataProperty(value, "LogBoxes"); }
        }
    }
}
