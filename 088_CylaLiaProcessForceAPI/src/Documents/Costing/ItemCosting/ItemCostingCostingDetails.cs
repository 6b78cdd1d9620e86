/*
 * Represents one cost-element row of an item costing document: each property keeps its value in
 * the inherited field dictionary, and the row reads the item code from its parent document.
 * Changing the warehouse on a row that has no type fills the type and price list from a default
 * configuration query. Changing the type clears the price list for the types that do not use one.
 * RefreshPrice loads the item cost for the row's type, Recalculate derives the overhead subtotals
 * and the total from it, and Neutralize zeros those figures; all three act only on rows whose use
 * flag is neither empty nor "N". The change handlers are attached in InitChild, so they react only
 * after it has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data;
using CylaLia.ProcessForce.API.Tools;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

using PropertyChangedEventHandler = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting {
  /// <summary>
  /// Every property getter unboxes the dictionary value with a direct cast, so the stored value
  /// must be exactly the declared type; a null stored under an int or double field throws instead
  /// of returning zero.
  /// </summary>
  internal class ItemCostingCostingDetails : ChildBeans, IItemCostingCostingDetails {
    /// Code, supported values: Max 20 alfanumeric characters
    [DefaultValue("")]
    public string Code {
      get {
        return (string) this.FieldDictionary["Code"].Value;
      }
      set {
        this.FieldDictionary["Code"].Value = value;
      }
    }

    /// Line Id
    [DefaultValue(0)]
    public int LineId {
      get {
        return (int) this.FieldDictionary["LineId"].Value;
      }
      set {
        this.FieldDictionary["LineId"].Value = value;
      }
    }

    /// Object Type
    [DefaultValue("")]
    public string Object {
      get {
        return (string) this.FieldDictionary["Object"].Value;
      }
      set {
        this.FieldDictionary["Object"].Value = value;
      }
    }

    /// Log Instance
    [DefaultValue(0)]
    public int LogInst {
      get {
        return (int) this.FieldDictionary["LogInst"].Value;
      }
      set {
        this.FieldDictionary["LogInst"].Value = value;
      }
    }

    /// Sort
    public int DS_Sort {
      get {
        return (int)FieldDictionary["DS_Sort"].Value;
      }
      set {
        FieldDictionary["DS_Sort"].Value = value;
      }
    }

    /// Cost element's use, supported values: Possible values: Y, N
    [DefaultValue("")]
    public string U_Use {
      get {
        return (string) this.FieldDictionary["U_Use"].Value;
      }
      set {
        this.FieldDictionary["U_Use"].Value = value;
      }
    }

    /// Warehouse, supported values: Alfanumeric Max 8
    [DefaultValue("")]
    public string U_WhsCode {
      get {
        return (string) this.FieldDictionary["U_WhsCode"].Value;
      }
      set {
        this.FieldDictionary["U_WhsCode"].Value = value;
      }
    }

    /// Cost element type, supported values: Possible values: AC - Whsl.Ave.Cost, AN - Which one lower: Whsl.Ave.Cost from AC or when zero value from DS_WhenZero, PL - Item List Price, PN - Item List Price or when zero value from DS_WhenZero, MN - Which one lower: last/std purchase price or when zero value from DS_WhenZero
    [DefaultValue("")]
    public string U_Type {
      get {
        return (string) this.FieldDictionary["U_Type"].Value;
      }
      set {
        this.FieldDictionary["U_Type"].Value = value;
      }
    }

    /// Price list number, supported values: Numeric Max 8
    [DefaultValue("")]
    public string U_PriceList {
      get {
        return (string) this.FieldDictionary["U_PriceList"].Value;
      }
      set {
        this.FieldDictionary["U_PriceList"].Value = value;
      }
    }

    /// Cost when calculated as zero, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_WhenZero {
      get {
        return (double) this.FieldDictionary["U_WhenZero"].Value;
      }
      set {
        this.FieldDictionary["U_WhenZero"].Value = value;
      }
    }

    /// Item cost, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_ItemCost {
      get {
        return (double) this.FieldDictionary["U_ItemCost"].Value;
      }
      set {
        this.FieldDictionary["U_ItemCost"].Value = value;
      }
    }

    /// Fix OH, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_FixOH {
      get {
        return (double) this.FieldDictionary["U_FixOH"].Value;
      }
      set {
        this.FieldDictionary["U_FixOH"].Value = value;
      }
    }

    /// Fix OH %, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_FixOHPrct {
      get {
        return (double) this.FieldDictionary["U_FixOHPrct"].Value;
      }
      set {
        this.FieldDictionary["U_FixOHPrct"].Value = value;
      }
    }

    /// Fix OH % cost, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_FixOHPrctCost {
      get {
        return (double) this.FieldDictionary["U_FixOHPrctCost"].Value;
      }
      set {
        this.FieldDictionary["U_FixOHPrctCost"].Value = value;
      }
    }

    /// Fix OH other, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_FixOHOther {
      get {
        return (double) this.FieldDictionary["U_FixOHOther"].Value;
      }
      set {
        this.FieldDictionary["U_FixOHOther"].Value = value;
      }
    }

    /// Fix OH subtotal, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_FixOHSubTotal {
      get {
        return (double) this.FieldDictionary["U_FixOHSubTotal"].Value;
      }
      set {
        this.FieldDictionary["U_FixOHSubTotal"].Value = value;
      }
    }

    /// Var OH, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_VarOH {
      get {
        return (double) this.FieldDictionary["U_VarOH"].Value;
      }
      set {
        this.FieldDictionary["U_VarOH"].Value = value;
      }
    }

    /// , supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_VarOHPrct {
      get {
        return (double) this.FieldDictionary["U_VarOHPrct"].Value;
      }
      set {
        this.FieldDictionary["U_VarOHPrct"].Value = value;
      }
    }

    /// , supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_VarOHPrctCost {
      get {
        return (double) this.FieldDictionary["U_VarOHPrctCost"].Value;
      }
      set {
        this.FieldDictionary["U_VarOHPrctCost"].Value = value;
      }
    }

    /// , supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_VarOHOther {
      get {
        return (double) this.FieldDictionary["U_VarOHOther"].Value;
      }
      set {
        this.FieldDictionary["U_VarOHOther"].Value = value;
      }
    }

    /// Var OH subtotal, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_VarOHSubTotal {
      get {
        return (double) this.FieldDictionary["U_VarOHSubTotal"].Value;
      }
      set {
        this.FieldDictionary["U_VarOHSubTotal"].Value = value;
      }
    }

    /// Total, supported values: Numeric Max 19,6
    [DefaultValue(0d)]
    public double U_Total {
      get {
        return (double) this.FieldDictionary["U_Total"].Value;
      }
      set {
        this.FieldDictionary["U_Total"].Value = value;
      }
    }

    /// Remarks, supported values: Alfanumeric
    [DefaultValue("")]
    public string U_Remarks {
      get {
        return (string) this.FieldDictionary["U_Remarks"].Value;
      }
      set {
        this.FieldDictionary["U_Remarks"].Value = value;
      }
    }

    public string DS_RowNo {
      get {
        // CurrentPos is zero-based, so the row at position 0 shows as "1".
        return (this.CurrentPos + 1).ToString();
      }
    }

    public bool DS_IsItemOnStock {
      get {
        // Without an item code on the parent document or a warehouse on this row, the answer is
        // false and no stock lookup is made.
        if (string.IsNullOrEmpty(((IItemCosting)this.BaseUdo).U_ItemCode) || string.IsNullOrEmpty(this.U_WhsCode))
          return false;

        return CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.IsItemOnStock(Token, ((IItemCosting)this.BaseUdo).U_ItemCode, this.U_WhsCode);
      }
    }

    public bool DS_IsUsed {
      get {
        // Only an empty value or "N" counts as unused, so "Y" or any other text marks the row as
        // used.
        if (string.IsNullOrEmpty(this.U_Use) || this.U_Use == "N")
          return false;

        return true;
      }
    }


    public bool DS_IsRollUpCompliant {
      get {
        // Types AN, PN and MN report false; every other value, including an empty type, reports
        // true.
        if (this.U_Type == "AN" || this.U_Type == "PN" || this.U_Type == "MN")
          return false;

        return true;
      }

    }

    /// <summary>
    /// Hides the base enumerator so that iterating the rows yields the typed detail interface; the
    /// non-generic version below returns this same enumerator.
    /// </summary>
    public new IEnumerator<IItemCostingCostingDetails> GetEnumerator() {
      return new ChildBeansEnum<IItemCostingCostingDetails>(this);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    /// <summary>
    /// All constructors pass their arguments straight to ChildBeans; this class adds no state of
    /// its own.
    /// </summary>
    public ItemCostingCostingDetails(bool master)
      : base(master) {
    }

    public ItemCostingCostingDetails(ChildBeans childBeans)
      : base(childBeans) {
    }

    public ItemCostingCostingDetails(bool master, IUDOBean masterbean)
      : base(master, masterbean) {
    }

    private void ItemCostingCostingDetails_U_WhsCodeChanged(object sender, EventArgs e) {
      // Defaults are applied only while the type is empty, so a type the user has already chosen
      // survives later warehouse changes.
      if (string.IsNullOrEmpty(this.U_Type))
        this.SetTypePriceList();
    }

    private void ItemCostingCostingDetails_U_TypeChanged(object sender, EventArgs e) {
      // Types AC, AN, ML and MN take their cost from somewhere other than a price list, so any
      // leftover price list number is cleared.
      if (this.U_Type == "AC" || this.U_Type == "AN" || this.U_Type == "ML" || this.U_Type == "MN")
        this.U_PriceList = "";
    }

    public override void InitChild() {
      // Registers DS_Sort as an int user data source named "ITC1Sort" and attaches the
      // value-change handler that drives the warehouse and type reactions.
      RowNumUDS = "RowNumDC";
      UDSDeclaration.Add(new UDSDeclaration("DS_Sort", "ITC1Sort", typeof(int)));
      this.ValueChanged += new PropertyChangedEventHandler(this.OnValueChanged);
    }

    private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs) {
      // Only warehouse and type changes have follow-up logic; changes to any other property are
      // ignored here.
      switch (eventArgs.PropertyName) {
        case "U_WhsCode":
          this.ItemCostingCostingDetails_U_WhsCodeChanged(sender, (EventArgs)eventArgs);
          break;
        case "U_Type":
          this.ItemCostingCostingDetails_U_TypeChanged(sender, (EventArgs)eventArgs);
          break;
      }
    }

    public override bool IsRowFilled() {
      // A row counts as filled once it has a warehouse, whatever its other fields hold.
      return !string.IsNullOrEmpty(this.U_WhsCode);
    }

    public void Recalculate() {
      if (this.DS_IsUsed) {
        // A cost of exactly 0.0 falls back to U_WhenZero. Example: item cost 0, WhenZero 10,
        // FixOH% 5, FixOH 1, FixOHOther 0, VarOH% 10, VarOH 0, VarOHOther 2 gives FixOH% cost 0.5,
        // FixOH subtotal 1.5, VarOH% cost 1.0, VarOH subtotal 3.0, total 14.5.
        double num = this.U_ItemCost == 0.0 ? this.U_WhenZero : this.U_ItemCost;
        // Percentages are whole numbers, hence the division by 100, and both percentage costs are
        // based on the same base cost chosen above.
        this.U_FixOHPrctCost = (double)this.U_FixOHPrct * num / 100;
        this.U_FixOHSubTotal = this.U_FixOH + this.U_FixOHPrctCost + this.U_FixOHOther;
        this.U_VarOHPrctCost = (double)this.U_VarOHPrct * num / 100;
        this.U_VarOHSubTotal = this.U_VarOH + this.U_VarOHPrctCost + this.U_VarOHOther;
        // The total uses the subtotals computed just above, so the subtotal lines must run before
        // this one.
        this.U_Total = num + this.U_FixOHSubTotal + this.U_VarOHSubTotal;
      }
    
    }

    public void Neutralize() {
      // Unused rows keep their figures unchanged. On used rows every numeric cost field is zeroed,
      // while the use flag, type, warehouse and price list stay as they are.
      if (!this.DS_IsUsed)
        return;
      this.U_ItemCost = 0.0;
      this.U_WhenZero = 0.0;
      this.U_FixOH = 0.0;
      this.U_FixOHPrct = 0.0;
      this.U_FixOHPrctCost = 0.0;
      this.U_FixOHOther = 0.0;
      this.U_FixOHSubTotal = 0.0;
      this.U_VarOH = 0.0;
      this.U_VarOHPrct = 0.0;
      this.U_VarOHPrctCost = 0.0;
      this.U_VarOHOther = 0.0;
      this.U_VarOHSubTotal = 0.0;
      this.U_Total = 0.0;
    }

    /// <summary>
    /// Refreshes current price for current costing cost element.
    /// </summary>
    public void RefreshPrice() {
      if (!this.DS_IsUsed)
        return;
      // When item cost is managed per warehouse, the average cost is read for this row's
      // warehouse; otherwise the same lookup is made with an empty warehouse code.
      if (CostingTools.GetIsItemCostManagedPerWarehouse(Token)) {
        switch (this.U_Type) {
          case "AC":
          case "AN":
            this.U_ItemCost = CostingTools.GetCostingPrice(Token, ((IItemCosting)this.BaseUdo).U_ItemCode, this.U_WhsCode);
            return;
          case "PL":
          case "PN":
            // PL and PN read the item's price from the row's price list number, whatever warehouse
            // the row has.
            this.U_ItemCost = CostingTools.GetPrice(Token, ((IItemCosting)this.BaseUdo).U_ItemCode, this.U_PriceList);
            return;
          // ML and MN leave U_ItemCost exactly as it was, with no lookup.
          case "ML":
          case "MN":
            return;
          default:
            // An empty or unrecognised type resets the cost to zero, so Recalculate would then
            // fall back to U_WhenZero.
            this.U_ItemCost = 0.0;
            return;
        }
      }
      else {
        switch (this.U_Type) {
          case "AC":
          case "AN":
            this.U_ItemCost = CostingTools.GetCostingPrice(Token, ((IItemCosting)this.BaseUdo).U_ItemCode, "");
            break;
          case "PL":
          case "PN":
            this.U_ItemCost = CostingTools.GetPrice(Token, ((IItemCosting)this.BaseUdo).U_ItemCode, this.U_PriceList);
            break;
          case "ML":
          case "MN":
            break;
          default:
            this.U_ItemCost = 0.0;
            break;
        }
      }
    }

    private void SetTypePriceList() {
      string itemCode = ((IItemCosting)this.BaseUdo).U_ItemCode;
      // With no item code on the parent document, the row defaults to average cost with no price
      // list and no query is run.
      if (string.IsNullOrEmpty(itemCode)) {
        this.U_Type = "AC";
        this.U_PriceList = "";
      }
      else {
        // Looks up the default details type and price list configured for this item.
        QueryManager instance = new QueryManager() {
          CommandText = RestoreSqlQueries.GetDefaultTypePriceListConfiguration
        };
        instance.AddParameter("ItemCode", itemCode);
        using (CTRecordset ctRecordset = instance.Execute(Token)) {
          // When no configuration row comes back, the row falls back to the same average-cost
          // default used when there is no item code.
          if (ctRecordset.RecordCount == 0) {
            this.U_Type = "AC";
            this.U_PriceList = "";
          }
          else {
            this.U_Type = ctRecordset.Fields.Item("DetailsType").Value.ToString();
            // Only price-list types take the configured list. Example: a configuration of type
            // "PN" with an empty list gives price list "1".
            if (this.U_Type == "PL" || this.U_Type == "PN") {
              this.U_PriceList = ctRecordset.Fields.Item("DetailsPriceList").Value.ToString();
              if (string.IsNullOrEmpty(this.U_PriceList))
                this.U_PriceList = "1";
            }
          }
        }
        // After the lookup, a PL or PN type always ends with a price list, "1" at the least, and
        // any other type ends with an empty one.
        if ((this.U_Type == "PL" || this.U_Type == "PN") && string.IsNullOrEmpty(this.U_PriceList))
          this.U_PriceList = "1";
        if (this.U_Type == "PL" || this.U_Type == "PN")
          return;
        this.U_PriceList = "";
      }
    }
  }
}
