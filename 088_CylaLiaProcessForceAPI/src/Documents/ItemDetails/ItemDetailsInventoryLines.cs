/*
 * Holds inventory lines for item details as a child collection whose typed properties read and
 * write named slots in the inherited FieldDictionary. InitChild registers a computed row-number
 * field and a warehouse-name display field, then subscribes to ValueChanged. GetDS_WhsName looks
 * up the warehouse name for the row's warehouse code. IsRowFilled treats a row as complete only
 * when its parent item, revision and warehouse codes are all set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    class ItemDetailsInventoryLines : CylaLia.ProcessForce.API.Core.ChildBeans, IItemDetailsInventoryLines
    {
        public event EventHandler CodeChanged;
        public string Code { get { return (string)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public event EventHandler LineIdChanged;
        [System.ComponentModel.DefaultValue(0)]
        public int LineId { get { return (int)FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public event EventHandler ObjectChanged;
         [DefaultValue("")]
        public string Object { get { return (string)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public event EventHandler LogInstChanged;
        [System.ComponentModel.DefaultValue(0)]
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        /// <summary>
        /// The key attribute names U_ItemCode, while the value is stored under the slot
        /// U_ParentItemCode.
        /// </summary>
        [CylaLia.Core.DI.Attributes.KeyProperty("U_ItemCode")]
        public string U_ParentItemCode { get { return (string)FieldDictionary["U_ParentItemCode"].Value; } set { FieldDictionary["U_ParentItemCode"].Value = value; } }
        public event EventHandler U_RevisionCodeChanged;
        [DefaultValue("")]
        public string U_RevisionCode { get { return (string)FieldDictionary["U_RevisionCode"].Value; } set { FieldDictionary["U_RevisionCode"].Value = value; } }
        public event EventHandler U_WhsCodeChanged;
        [DefaultValue("")]
        public string U_WhsCode { get { return (string)FieldDictionary["U_WhsCode"].Value; } set { FieldDictionary["U_WhsCode"].Value = value; } }
        public event EventHandler U_MinStockChanged;
        [DefaultValue(0.0)]
        public double U_MinStock { get { return (double)FieldDictionary["U_MinStock"].Value; } set { FieldDictionary["U_MinStock"].Value = value; } }
        public event EventHandler U_MaxStockChanged;
        [DefaultValue(0.0)]
        public double U_MaxStock { get { return (double)FieldDictionary["U_MaxStock"].Value; } set { FieldDictionary["U_MaxStock"].Value = value; } }
        public event EventHandler U_ReqStockChanged;
        [DefaultValue(0.0)]
        public double U_ReqStock { get { return (double)FieldDictionary["U_ReqStock"].Value; } set { FieldDictionary["U_ReqStock"].Value = value; } }
        public IEnumerator<IItemDetailsInventoryLines> GetEnumerator()
        {
            // Enumeration is delegated to ChildBeansEnum, which is given this collection.
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<IItemDetailsInventoryLines>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
public string DS_WhsName { get { return (string)FieldDictionary["DS_WhsName"].Value; } set { FieldDictionary["DS_WhsName"].Value = value; } }

               public string GetDS_WhsName()
        {
            // An empty or null code returns an empty string without running a database query.
            if (string.IsNullOrEmpty(U_WhsCode))
                return string.Empty;
            else
                return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "WhsName", "WhsCode", U_WhsCode);
        }
                public string DS_RowNumber
        {
            // CurrentPos counts from zero while the displayed number counts from one, so position
            // 0 shows "1" and position 4 shows "5".
            get { return (this.CurrentPos + 1).ToString(); }
        }
                
        public ItemDetailsInventoryLines(CylaLia.ProcessForce.API.Core.ChildBeans childBeans)
            : base(childBeans){
          
        }
        public ItemDetailsInventoryLines(bool master)
            : base(master)
        {
        }
        public ItemDetailsInventoryLines(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean)
            : base(master, masterbean)
        {
        }
        public override void InitChild()
        {
            // Links DS_RowNumber to the dynamic field name InvRowNoDs, which RowNumUDS also uses
            // below.
            this.List_DynamicFields.Add("DS_RowNumber","InvRowNoDs");
            // Declares DS_WhsName as a string display field named InvWhsNmDs.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration uds = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_WhsName", "InvWhsNmDs", typeof(string));
			UDSDeclaration.Add(uds); 
            this.RowNumUDS = "InvRowNoDs"; 
          
            this.ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(ItemDetailsInventoryLines_ValueChanged);
            

        }

        void ItemDetailsInventoryLines_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            _ = eventArgs.PropertyName;
        }

        public override bool IsRowFilled()
        {
        
            // All three codes must be non-empty. For example, a row with an item and a revision
            // but an empty warehouse code returns false.
            return !string.IsNullOrEmpty(U_ParentItemCode)
                        && !string.IsNullOrEmpty(U_RevisionCode)
                        && !string.IsNullOrEmpty(U_WhsCode);
        }
      
    }

  
}
