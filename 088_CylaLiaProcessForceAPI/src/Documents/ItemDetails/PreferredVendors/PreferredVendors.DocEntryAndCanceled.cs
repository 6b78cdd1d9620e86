/*
 * Exposes a preferred-vendors record's DocEntry and Canceled values as properties that read and
 * write the FieldDictionary entry keyed by the same name. Each change event's add and remove
 * accessors combine subscribers into or out of a delegate field declared in another part of the
 * class.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
  internal partial class PreferredVendors : UDOBean, IPreferredVendors
  {

    public event EventHandler DocEntryChanged
    {
      add
      {
        docEntryChangedHandler += value;
      }
      remove
      {
        docEntryChangedHandler -= value;
      }
    }

    [System.ComponentModel.DefaultValue(0)]
    public int DocEntry
    {
      get
      {
        return FieldDictionary["DocEntry"].Value;
      }
      set
      {
        FieldDictionary["DocEntry"].Value = value;
      }
    }

    public event EventHandler CanceledChanged
    {
      add
      {
        canceledChangedHandler += value;
      }
      remove
      {
        canceledChangedHandler -= value;
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string Canceled
    {
      get
      {
        return FieldDictionary["Canceled"].Value;
      }
      set
      {
        FieldDictionary["Canceled"].Value = value;
      }
    }

    public event EventHandler ObjectChanged
    {
      add
      {
        // ObjectChanged subscribers go into handlerSlotFive, a field apart from the per-property
        // handlers.
        handlerSlotFive += value;
      }
      remove
      {
        handlerSlotFive -= value;
      }
    }
  }
}
