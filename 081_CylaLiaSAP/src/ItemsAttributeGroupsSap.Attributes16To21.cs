/*
 * Exposes attributes 16 through 21 of the wrapped itemsattributegroups object as read-write string
 * properties. Each getter and setter forwards straight to the same-named member with no caching,
 * validation or conversion, so reads reflect the wrapped object's current value.
 */
using SAPbobsCOM;
namespace CylaLia.SAP
{
partial class ItemsAttributeGroupsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsAttributeGroups, System.IDisposable, CylaLia.BaseLayer.IBaseSap
{
  /// <summary>
  /// Values, including null, pass through unchanged; if itemsattributegroups itself is null, both
  /// accessors throw NullReferenceException.
  /// </summary>
  public string Attribute16 
  {
    get 
    {
      return itemsattributegroups.Attribute16 ;
    }
    set 
    {
      itemsattributegroups.Attribute16 = value ;
    }
  }
  public string Attribute17 
  {
    get 
    {
      return itemsattributegroups.Attribute17 ;
    }
    set 
    {
      itemsattributegroups.Attribute17 = value ;
    }
  }
  public string Attribute18 
  {
    get 
    {
      return itemsattributegroups.Attribute18 ;
    }
    set 
    {
      itemsattributegroups.Attribute18 = value ;
    }
  }
  public string Attribute19 
  {
    get 
    {
      return itemsattributegroups.Attribute19 ;
    }
    set 
    {
      itemsattributegroups.Attribute19 = value ;
    }
  }
  public string Attribute20 
  {
    get 
    {
      return itemsattributegroups.Attribute20 ;
    }
    set 
    {
      itemsattributegroups.Attribute20 = value ;
    }
  }
  public string Attribute21 
  {
    get 
    {
      return itemsattributegroups.Attribute21 ;
    }
    set 
    {
      itemsattributegroups.Attribute21 = value ;
    }
  }
}
}
