/*
 * Gives typed access to one linked-document row of a manufacturing order, built on the ChildBeans
 * row collection. Each property reads or writes an entry of the inherited FieldDictionary under a
 * fixed string key, and U_Quantity and U_ResidualQty are exposed as doubles. DocEntry, LineId,
 * VisOrder and Object have only getters, while every U_ field can also be set. Enumeration yields
 * the rows as IManufacturingOrderDocuments through ChildBeansEnum, InitChild names the row-number
 * source before base setup, and Clone empties the collection.
 */
#region

using System.Collections;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;

#endregion

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder {
  internal class ManufacturingOrderDocuments : ChildBeans, IManufacturingOrderDocuments {
    /// <summary>
    /// The string key is the only link between a property and its stored field, so each key must
    /// match a FieldDictionary entry exactly, spelling and case included.
    /// </summary>
    public int DocEntry {
      get { return FieldDictionary["DocEntry"].Value; }
    }

    public int LineId {
      get { return FieldDictionary["LineId"].Value; }
    }

    public int VisOrder {
      get { return FieldDictionary["VisOrder"].Value; }
    }

    public string Object {
      get { return FieldDictionary["Object"].Value; }
    }

    /// <summary>
    /// LogInst is the first settable field; the four properties above it can only be read through
    /// this class.
    /// </summary>
    public int LogInst {
      get { return FieldDictionary["LogInst"].Value; }
      set { FieldDictionary["LogInst"].Value = value; }
    }

    public int U_OperEntry {
      get { return FieldDictionary["U_OperEntry"].Value; }
      set { FieldDictionary["U_OperEntry"].Value = value; }
    }

    public string U_OperType {
      get { return FieldDictionary["U_OperType"].Value; }
      set { FieldDictionary["U_OperType"].Value = value; }
    }

    public int U_OperLine {
      get { return FieldDictionary["U_OperLine"].Value; }
      set { FieldDictionary["U_OperLine"].Value = value; }
    }

    public int U_BaseEntry {
      get { return FieldDictionary["U_BaseEntry"].Value; }
      set { FieldDictionary["U_BaseEntry"].Value = value; }
    }

    public string U_BaseType {
      get { return FieldDictionary["U_BaseType"].Value; }
      set { FieldDictionary["U_BaseType"].Value = value; }
    }

    public int U_BaseLine {
      get { return FieldDictionary["U_BaseLine"].Value; }
      set { FieldDictionary["U_BaseLine"].Value = value; }
    }

    public string U_ItemCode {
      get { return FieldDictionary["U_ItemCode"].Value; }
      set { FieldDictionary["U_ItemCode"].Value = value; }
    }

    public string U_ItemType {
      get { return FieldDictionary["U_ItemType"].Value; }
      set { FieldDictionary["U_ItemType"].Value = value; }
    }

    public int U_ItemLine {
      get { return FieldDictionary["U_ItemLine"].Value; }
      set { FieldDictionary["U_ItemLine"].Value = value; }
    }

    public double U_Quantity {
      get { return FieldDictionary["U_Quantity"].Value; }
      set { FieldDictionary["U_Quantity"].Value = value; }
    }

    public string U_WhsCode {
      get { return FieldDictionary["U_WhsCode"].Value; }
      set { FieldDictionary["U_WhsCode"].Value = value; }
    }

    public int U_AdjustEntry {
      get { return FieldDictionary["U_AdjustEntry"].Value; }
      set { FieldDictionary["U_AdjustEntry"].Value = value; }
    }

    public string U_AdjustType {
      get { return FieldDictionary["U_AdjustType"].Value; }
      set { FieldDictionary["U_AdjustType"].Value = value; }
    }

    public int U_AdjustLine {
      get { return FieldDictionary["U_AdjustLine"].Value; }
      set { FieldDictionary["U_AdjustLine"].Value = value; }
    }

    public int U_revTransId {
      get { return FieldDictionary["U_revTransId"].Value; }
      set { FieldDictionary["U_revTransId"].Value = value; }
    }

    public int U_SetlTransId {
      get { return FieldDictionary["U_SetlTransId"].Value; }
      set { FieldDictionary["U_SetlTransId"].Value = value; }
    }

    public int U_PickEntry {
      get { return FieldDictionary["U_PickEntry"].Value; }
      set { FieldDictionary["U_PickEntry"].Value = value; }
    }

    public string U_PickType {
      get { return FieldDictionary["U_PickType"].Value; }
      set { FieldDictionary["U_PickType"].Value = value; }
    }

    public int U_PickLine {
      get { return FieldDictionary["U_PickLine"].Value; }
      set { FieldDictionary["U_PickLine"].Value = value; }
    }


    public string U_DocSeries {
      get { return FieldDictionary["U_DocSeries"].Value; }
      set { FieldDictionary["U_DocSeries"].Value = value; }
    }

    public int U_OperDocNum {
      get { return FieldDictionary["U_OperDocNum"].Value; }
      set { FieldDictionary["U_OperDocNum"].Value = value; }
    }


    public double U_ResidualQty {
      get { return FieldDictionary["U_ResidualQty"].Value; }
      set { FieldDictionary["U_ResidualQty"].Value = value; }
    }

    public int U_TimeEntry {
      get { return FieldDictionary["U_TimeEntry"].Value; }
      set { FieldDictionary["U_TimeEntry"].Value = value; }
    }

    #region IEnumerable<IManufacturingOrderDocuments> Members

    /// <summary>
    /// The new modifier hides the base enumerator, so a foreach over a reference of this type
    /// yields IManufacturingOrderDocuments rows built from this instance.
    /// </summary>
    public new IEnumerator<IManufacturingOrderDocuments> GetEnumerator() {
      return new ChildBeansEnum<IManufacturingOrderDocuments>(this);
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// The non-generic interface method forwards to the typed enumerator, so both ways of
    /// enumerating go through ChildBeansEnum.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    #endregion

    /// <summary>
    /// All three constructors only forward their arguments to ChildBeans, and the class adds no
    /// fields of its own.
    /// </summary>
    public ManufacturingOrderDocuments(bool master) : base(master) { }

    public ManufacturingOrderDocuments(bool master, IUDOBean bean) : base(master, bean) { }

    public ManufacturingOrderDocuments(ChildBeans childBeans) : base(childBeans) { }

    /// <summary>
    /// RowNumUDS is set before base.InitChild is called, so the value is already in place while the
    /// base initialisation runs.
    /// </summary>
    public override void InitChild() {
      RowNumUDS = "RowNumDD";
      base.InitChild();
    }

    /// <summary>
    /// Turns the zero-based CurrentPos into one-based text, so position 0 gives "1" and position 4
    /// gives "5".
    /// </summary>
    public string DsRowNum {
      get {
        return (CurrentPos + 1).ToString();
      }
    }

    /// <summary>
    /// A row counts as filled only when U_OperEntry is nonzero, so a row with other fields set but
    /// U_OperEntry still 0 is treated as unfilled.
    /// </summary>
    public override bool IsRowFilled() {
      return U_OperEntry != 0;
    }

    internal override void Clone() {
      CloneImpl();
    }

    /// <summary>
    /// Instead of copying anything, this deletes every row, leaving the collection empty.
    /// </summary>
    private void CloneImpl() {
      // Deleting from the last index down keeps the remaining indices valid; with Count 3 it
      // removes positions 2, 1 and 0, whereas a forward loop would skip rows as later ones shift
      // down.
      for (var i = Count - 1; i >= 0; i--)
        DelRowAtPos(i);
    }
  } /* class ManufacturingOrderDocuments */
} /* namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder */
