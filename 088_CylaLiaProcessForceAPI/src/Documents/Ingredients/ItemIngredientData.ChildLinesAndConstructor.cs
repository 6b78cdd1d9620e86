/*
 * Holds one item's ingredient master-data record and its six child line collections, reaching each
 * collection through the Childs dictionary under a matrix key. The constructor fills that
 * dictionary, maps child table names to the same keys and wires two handlers. Changing U_IgdTmpl
 * loads that ingredient template and appends its ingredient and nutrient lines. Deleting a
 * classification row first deletes the certificate rows with the same class code. The item name
 * and inventory unit are looked up from the OITM table on first read and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class ItemIngredientData : UDOBean, IItemIngredientData
    {

        /// <summary>
        /// Backing fields start empty, and the date and time fields take the date and time at which
        /// the object is built.
        /// </summary>
        string _code = String.Empty;
        string _name = String.Empty;
        string _canceled = String.Empty;
        string _object = String.Empty;
        string _transfered = String.Empty;
        DateTime _createDate = DateTime.Today;
        DateTime _createTime = DateTime.Now;
        DateTime _updateDate = DateTime.Today;
        DateTime _updateTime = DateTime.Now;
        String _dataSource = String.Empty;
        String _u_PFVersion = String.Empty;
        String _u_PFDBVersion = String.Empty;
        String _u_ItemCode = String.Empty;

        String _u_Revision = String.Empty;

        String _u_AltUoM = String.Empty;

        String _u_IgdTmpl = String.Empty;

        String _u_Category = String.Empty;

        String _u_AltCode = String.Empty;

        String _u_Reamrks = String.Empty;

        public string DailyIntakeCode { get; set; }

        /// <summary>
        /// Subscribers are stored in IngredientsCreatedHandler, the delegate that the U_Remarks
        /// setter invokes.
        /// </summary>
        public event EventHandler U_ReamrksChanged
        {
            add { IngredientsCreatedHandler += value; }
            remove { IngredientsCreatedHandler -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Reamrks; }
            set
            {
                // Handlers run only when the value really changes and RaiseEvents is true, so
                // setting the same text twice raises nothing.
                if (_u_Reamrks != value)
                {
                    _u_Reamrks = value;
                    if (IngredientsCreatedHandler != null && RaiseEvents)
                        IngredientsCreatedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Shares IngredientsUpdatedHandler with the U_IntakeCode setter below, so subscribers here
        /// run when the intake code changes.
        /// </summary>
        public event EventHandler U_IntakeCodeChanged
        {
            add { IngredientsUpdatedHandler += value; }
            remove { IngredientsUpdatedHandler -= value; }
        }

        String _u_IntakeCode = String.Empty;

        public string U_IntakeCode
        {
            get
            {
                return _u_IntakeCode;
            }
            set
            {
                if (_u_IntakeCode != value)
                {
                    _u_IntakeCode = value;

                    if (IngredientsUpdatedHandler != null && RaiseEvents)                    
                        IngredientsUpdatedHandler(this, EventArgs.Empty);                    
                }
            }
        }

        /// <summary>
        /// Each child property returns the current child of the Childs entry under its matrix key,
        /// cast with as, so a mismatched type yields null rather than an exception.
        /// </summary>
        public IItemIngredientDataIngredients Ingredients { get { return (Childs["mtxIgd"].CurrentChild as IItemIngredientDataIngredients); } set { (Childs["mtxIgd"].CurrentChild) = value; } }

        public IItemIngredientDataNutrients Nutrients { get { return (Childs["mtxNut"].CurrentChild as IItemIngredientDataNutrients); } set { (Childs["mtxNut"].CurrentChild) = value; } }

        public IItemIngredientDataAllergens Allergens { get { return (Childs["mtxAlg"].CurrentChild as IItemIngredientDataAllergens); } set { (Childs["mtxAlg"].CurrentChild) = value; } }

        public IItemIngredientDataClassifications Classifications { get { return (Childs["mtxClass"].CurrentChild as IItemIngredientDataClassifications); } set { (Childs["mtxClass"].CurrentChild) = value; } }

        public IItemIngredientDataCertificates Certificates { get { return (Childs["mtxCert"].CurrentChild as IItemIngredientDataCertificates); } set { (Childs["mtxCert"].CurrentChild) = value; } }

        public IItemIngredientDataSpecifications Specifications { get { return (Childs["mtxSpec"].CurrentChild as IItemIngredientDataSpecifications); } set { (Childs["mtxSpec"].CurrentChild) = value; } }

        public ItemIngredientData()
        {
            DocumentType = UDOTypes.MasterData;
            // Maps a computed property name to a short field name, for example InventoryUoM to
            // ItmUoM.
            List_DynamicFields = new Dictionary<string, string>();
            List_DynamicFields.Add("InventoryUoM", "ItmUoM");
            List_DynamicFields.Add("ItemName", "ItmNme");
            List_DynamicFields.Add("EnergyInKJoules", "EngJoule");
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // Each child gets this record as its parent; the keys added here are the ones the
            // child properties and the delete handler look up.
            Childs.Add("mtxIgd", new ItemIngredientDataIngredients(true, this));
            Childs.Add("mtxNut", new ItemIngredientDataNutrients(true, this));
            Childs.Add("mtxAlg", new ItemIngredientDataAllergens(true, this));
            Childs.Add("mtxSpec", new ItemIngredientDataSpecifications(true, this));
            Childs.Add("mtxCert", new ItemIngredientDataCertificates(true, this));
            Childs.Add("mtxClass", new ItemIngredientDataClassifications(true, this));
            ChildDictionary = new Dictionary<string, string>();
            // Links each child table name to its matrix key, for example CT_PF_IID4 to mtxClass.
            ChildDictionary.Add("CT_PF_IID1", "mtxIgd");
            ChildDictionary.Add("CT_PF_IID2", "mtxNut");
            ChildDictionary.Add("CT_PF_IID3", "mtxAlg");
            ChildDictionary.Add("CT_PF_IID4", "mtxClass");
            ChildDictionary.Add("CT_PF_IID5", "mtxCert");
            ChildDictionary.Add("CT_PF_IID6", "mtxSpec");
            UDOCode = "CT_PF_ItmIgdData";
            TableName = "CT_PF_OIID";
            // Template changes pull lines in, and row deletes cascade from classifications to
            // certificates.
            this.U_IgdTmplChanged += new EventHandler(ItemIngredientData_U_IgdTmplChanged);
            this.BeforeDeleteRow += new UDOBean.BeforeRowDeleted_del(ItemIngredientData_BeforeDeleteRow);
        }

        /// <summary>
        /// Sets canel to false, so the delete itself always goes ahead; only deletes from the
        /// mtxClass matrix trigger the cascade.
        /// </summary>
        private void ItemIngredientData_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            if (e.ObjectName == "mtxClass")
            {
                // Selects the row being deleted so that its U_ClassCode can be compared with each
                // certificate line.
                Classifications.SetCurrentLine(e.RowNumber);
                List<int> _rows = new List<int>();
                for (int i = 0; i < Certificates.Count; i++)
                {
                    Certificates.SetCurrentLine(i);
                    if (Certificates.U_ClassCode == Classifications.U_ClassCode)
                    {
                        _rows.Add(i);
                    }
                }
                // Deleting from the highest position down keeps the lower stored indices valid; if
                // rows 1 and 3 match, row 3 goes first, so row 1 is still row 1 when it is
                // removed.
                _rows.Reverse();
                foreach (var _row in _rows)
                {
                    Certificates.DelRowAtPos(_row);
                }
            }
        }

        public String InventoryUoM
        {
            get
            {
                // With no item code it returns an empty string without querying and leaves the
                // cache untouched.
                if (string.IsNullOrEmpty(U_ItemCode))
                    return "";
                // The query runs again on each read while the cached result is empty; once it is
                // non-empty, the stored value is returned.
                if (String.IsNullOrEmpty(_inventoryUOM))
                {
                    _inventoryUOM = CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "OITM", "InvntryUom","ItemCode", U_ItemCode);
                }
                return _inventoryUOM;
            }
        }

        private string _itemName = "";

        public String ItemName
        {
            get
            {
                if (string.IsNullOrEmpty(U_ItemCode))
                    return "";
                if (String.IsNullOrEmpty(_itemName))
                {
                    _itemName = CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "OITM", "ItemName", "ItemCode", U_ItemCode);
                }
                return _itemName;
            }
        }

        public Double EnergyInKJoules
        {
            // Derived on every read from U_KCal through UnitConverter; no value is stored.
            get { return (double)(UnitConverter.ConvertCaloriesToJoules(U_KCal)); }
        }

        private string _inventoryUOM = "";

        void ItemIngredientData_U_IgdTmplChanged(object sender, EventArgs e)
        {
            // Builds a template document and loads the one whose code matches the new U_IgdTmpl
            // value.
            var igdTmpl = UdoFactoryClass.CreateDocument(Token, ObjectTypes.IngredientTemplate) as IIngredientTemplate;
            igdTmpl.GetByTmplCode(U_IgdTmpl);

            // Writing starts at the row at index Count - 1, which is filled before Add is called;
            // with three rows, row 2 is written, then indx moves on to 3.
            int indx = Ingredients.Count - 1;
            for (int i = 0; i < igdTmpl.Ingredients.Count; i++)
            {                
                igdTmpl.Ingredients.SetCurrentLine(i);
                // Template lines with an empty ingredient code are skipped, and so are codes
                // already present in Ingredients, so existing ingredients are never repeated.
                if (!String.IsNullOrEmpty(igdTmpl.Ingredients.U_IgdCode))
                {
                    if (Ingredients.Count(igd => igd.U_IgdCode == igdTmpl.Ingredients.U_IgdCode) > 0)
                        continue;
                    Ingredients.SetCurrentLine(indx);
                    Ingredients.U_IgdCode = igdTmpl.Ingredients.U_IgdCode;
                    Ingredients.U_Value = igdTmpl.Ingredients.U_Value;
                    Ingredients.Add();
                    indx++;
                }
            }

            int nutIndx = Nutrients.Count - 1;
            // Nutrient lines are copied the same way, but only empty nutrient codes are skipped;
            // no check is made for codes already present, so applying a template again adds its
            // nutrients again.
            for (int i = 0; i < igdTmpl.Nutrients.Count; i++)
            {
                igdTmpl.Nutrients.SetCurrentLine(i);
                if (!String.IsNullOrEmpty(igdTmpl.Nutrients.U_NutCode))
                {
                    Nutrients.SetCurrentLine(nutIndx);
                    Nutrients.U_NutCode = igdTmpl.Nutrients.U_NutCode;
                    Nutrients.U_Value = igdTmpl.Nutrients.U_Value;
                    Nutrients.Add();
                    nutIndx++;
                }
            }
        }
    }
}
