/*
 * Maps two string fields onto FieldDictionary entries keyed by field name, and routes
 * subscriptions for three change events into stored delegate fields.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts
  {
    #region Properties

    /// <summary>
    /// DefaultValue is only metadata; it does not set the dictionary entry.
    /// </summary>
    [DefaultValue("")]
    public string U_MSDS
    {
      // Throws if the stored value is not a string; null passes through.
      get { return (string)FieldDictionary["U_MSDS"].Value; }
      set { FieldDictionary["U_MSDS"].Value = value; }
    }

    [DefaultValue("")]
    public string U_PurOrders
    {
      get { return (string)FieldDictionary["U_PurOrders"].Value; }
      set { FieldDictionary["U_PurOrders"].Value = value; }
    }

    #endregion

    #region Events

    public event EventHandler U_MSDSChanged
    {
      // Handlers accumulate in affo; removing one that was never added does nothing.
      add { affo += value; }
      remove { affo -= value; }
    }

    public event EventHandler U_PurOrdersChanged
    {
      add { handlerSlot14 += value; }
      remove { handlerSlot14 -= value; }
    }

    public event EventHandler U_ReturnsChanged
    {
      add { handlerSlot15 += value; }
      remove { handlerSlot15 -= value; }
    }

    #endregion
  }
}
