/*
 * Identifies an item by code and revision, ignoring letter case through upper-cased copies that
 * Equals, the operators and hashing all compare, while ToString shows the values as passed in.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
  public class ItemKey
  {
    public readonly string ItemCode;
    public readonly string Revision;
    public readonly string ItemCodeToComp;
    public readonly string RevisionToComp;

    /// <summary>
    /// Both arguments must be non-null because ToUpper is called on each, so "ab" and "AB" give
    /// equal keys.
    /// </summary>
    public ItemKey(string itemCode, string revisionCode)
    {
      this.ItemCode = itemCode;
      this.Revision = revisionCode;
      this.ItemCodeToComp = itemCode.ToUpper();
      this.RevisionToComp = revisionCode.ToUpper();
    }

    public static bool operator ==(ItemKey a, ItemKey b)
    {
      // Casting to object keeps the null check from calling this operator again.
      if ((object) a == null)
        return (object) b == null;
      return a.Equals((object) b);
    }

    public static bool operator !=(ItemKey a, ItemKey b)
    {
      return !(a == b);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      ItemKey itemKey = obj as ItemKey;
      if ((object) itemKey != null && this.ItemCodeToComp == itemKey.ItemCodeToComp)
        return this.RevisionToComp == itemKey.RevisionToComp;
      return false;
    }

    public override int GetHashCode()
    {
      // Hashes the same upper-cased fields Equals compares, so equal keys hash alike, and
      // unchecked lets overflow wrap.
      return unchecked((-964446677 * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ItemCodeToComp)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.RevisionToComp));
    }

    public override string ToString()
    {
      return string.Format("ItemCode:{0} Revision:{1}", (object) this.ItemCode, (object) this.Revision);
    }
  }
}
