/*
 * Works out derived values for an item costing master-data object and sets up its structure. It
 * reads the phantom flag, the procurement type and a revision's default flag through database
 * helpers keyed by U_ItemCode and Token. It also turns the stored valuation-method letter into a
 * translated label. The constructor registers data-source fields, child collections and the map
 * from child tables to those collections, then sets the UDO code and table name and attaches
 * OnValueChanged.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using NLog;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    partial class ItemCosting : UDOBean, IItemCosting
    {
        #region Properties

        private string GetDefaultRevisionCode(string itemCode, string revCode)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "@CT_PF_IDT1";
            QM.SetSimpleResultFields("U_Default");
            QM.SetSimpleWhereFields("U_ParentItemCode", "U_Code");
            using (CTRecordset retValueSet = QM.ExecuteSimpleParameters(Token, itemCode, revCode)) 
            {
                if(retValueSet.RecordCount == 0)
                {
                    return "N";
                }
                    
                else
                {
                    return retValueSet.Fields.Item("U_Default").Value.ToString();
                }
            }
        }

        /// <summary>
        /// Computed on every read with no caching, so each access calls CostingTools.IsPhantom
        /// again.
        /// </summary>
        public bool DS_IsPhantom
        {
            get
            {
                return this.GetDS_IsPhantom();
            }
        }

        public bool GetDS_IsPhantom()
        {
            // An empty item code skips the lookup and reports false.
            if (String.IsNullOrEmpty(U_ItemCode))
                return false;
            else
            {
                try
                {
                    return (CostingTools.IsPhantom(Token, U_ItemCode));
                }
                catch
                {
                    // Any exception from the lookup is swallowed and reported as false, so a
                    // failed lookup looks the same as a non-phantom item.
                    return false;
                }
            }
        }

        public string DS_ItemValuationMethod
        {
            get { return FieldDictionary["DS_ItemValuationMethod"].Value; }
            set { FieldDictionary["DS_ItemValuationMethod"].Value = value; }
        }

        public string DS_ItemValuationMethodName
        {
            get { return FieldDictionary["DS_ItemValuationMethodName"].Value; }
            set { FieldDictionary["DS_ItemValuationMethodName"].Value = value; }
        }

        /// <summary>
        /// Maps the stored letter to a translated label. For example, "S" gives the text for the
        /// standard-cost message key. Null or any unlisted letter falls through to default and
        /// gives an empty string.
        /// </summary>
        public string GetDS_ItemValuationMethodName()
        {
            switch (DS_ItemValuationMethod)
            {
                case "A":
                    return Translation.GetTranslatedMessage("CT_PF_ItemCostingUdo_ValuationMethod_MovingAverage");
                case "S":
                    return Translation.GetTranslatedMessage("CT_PF_ItemCostingUdo_ValuationMethod_Standard");
                case "F":
                    return Translation.GetTranslatedMessage("CT_PF_ItemCostingUdo_ValuationMethod_Fifo");
                case "B":
                    return Translation.GetTranslatedMessage("CT_PF_ItemCostingUdo_ValuationMethod_BatchSerial");
                default:
                    return "";
            }
        }

        public string DS_CostCategoryTableCode
        {
            get { return FieldDictionary["DS_CostCategoryTableCode"].Value; }
            set { FieldDictionary["DS_CostCategoryTableCode"].Value = value; }
        }

       public string DS_MrpType
        {
            get { return FieldDictionary["DS_MrpType"].Value; }
            set { FieldDictionary["DS_MrpType"].Value = value; }
        }

        public string GetDS_MrpType()
        {
            // With no item code it returns "U" without querying. Otherwise ItemUtils supplies the
            // procurement method for the item.
            if (String.IsNullOrEmpty(U_ItemCode))
                return "U";
            return CylaLia.Core.DI.Tools.ItemUtils.GetProcurementMethod(Token, U_ItemCode);
        }

        #endregion

        public ItemCosting()
        {
            NewMechanism = true;
            this.DocumentType = UDOTypes.MasterData;
            List_DynamicFields = new Dictionary<string, string>();

            #region UDS

            // The first argument of each declaration matches the FieldDictionary keys that the DS_
            // properties above use, so the two must be renamed together.
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemName", "OITCItmNm", typeof(String)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemUoM", "OITCItmUm", typeof(String)));

            UDSDeclaration.Add(new UDSDeclaration("DS_ItemValuationMethod", "OITCItmVM", typeof(String)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemValuationMethodName", "OITCItmVN", typeof(String)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CostCategoryTableCode", "OITCCstTC", typeof(String)));

            UDSDeclaration.Add(new UDSDeclaration("DS_MrpType", "OITCMrpTyp", typeof(String)));

            UDSDeclaration.Add(new UDSDeclaration("DS_IsDefaultRevision", "IsRevDef", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_DefaultRoutingCode", "DefRtgCode", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_IsBomString", "IsBom", typeof(string)));
            #endregion

            #region Childs

            // Child collections are keyed by matrix id, and each gets this object as its parent.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("CstDtsMtx", new ItemCostingCostingDetails(true, this));
            Childs.Add("CoprodMtx", new ItemCostingCoproducts(true, this));
            Childs.Add("ScrapMtx", new ItemCostingScrap(true, this));
            Childs.Add("RldCPrMtx", new ItemCostingRolledCostPrecision(true, this));
            Childs.Add("OvrCstMtx", new ItemCostingOverheadCosts(true, this));
            Childs.Add("CT_PF_ITC7", new ItemCostingCostedBomLines(true, this));

            #endregion

            #region ChildsDictionary

            // Maps database child-table names to the Childs keys above. Every value here must
            // exist as a key in Childs. CT_PF_ITC7 uses the same name on both sides.
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_ITC1", "CstDtsMtx");
            ChildDictionary.Add("CT_PF_ITC2", "CoprodMtx");
            ChildDictionary.Add("CT_PF_ITC3", "ScrapMtx");
            ChildDictionary.Add("CT_PF_ITC5", "RldCPrMtx");
            ChildDictionary.Add("CT_PF_ITC6", "OvrCstMtx");
            ChildDictionary.Add("CT_PF_ITC7", "CT_PF_ITC7");
            #endregion

            UDOCode = "CT_PF_ItemCosting";
            TableName = "CT_PF_OITC";

            // The change handler is attached only after fields, children and table names are in
            // place.
            ValueChanged += new PropertyChangedEventHandler(OnValueChanged);
        }

    }
}
