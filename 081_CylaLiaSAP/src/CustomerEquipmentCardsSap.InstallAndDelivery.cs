/*
 * Exposes a customer equipment card's region, install-location and delivery fields by passing each
 * get and set straight to the wrapped customerequipmentcards object. Attachments differs: its
 * wrapper is built on first read, cached and recorded in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  internal partial class CustomerEquipmentCardsSap : BaseCOMBridge, CustomerEquipmentCards
  {
    public string County
    {
      get
      {
        return this.customerequipmentcards.County;
      }
      set
      {
        this.customerequipmentcards.County = value;
      }
    }

    public string CountryCode
    {
      get
      {
        return this.customerequipmentcards.CountryCode;
      }
      set
      {
        this.customerequipmentcards.CountryCode = value;
      }
    }

    public string StateCode
    {
      get
      {
        return this.customerequipmentcards.StateCode;
      }
      set
      {
        this.customerequipmentcards.StateCode = value;
      }
    }

    public string InstallLocation
    {
      get
      {
        return this.customerequipmentcards.InstallLocation;
      }
      set
      {
        this.customerequipmentcards.InstallLocation = value;
      }
    }

    public Attachments Attachments
    {
      get
      {
        // The wrapper is built only while the cache is null, so repeated reads reuse one wrapper
        // and one disposables entry.
        if (attachments == null)
        {
          attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(customerequipmentcards.Attachments, this);
          // The descriptor pairs the wrapper with a lambda that re-reads the current Attachments
          // from customerequipmentcards, plus that property's name.
          this.disposables.Add(new DisposeDecriptor()
          {
            BaseObject = this.attachments,
            GetOriginSAPValueMethod = () => { return this.customerequipmentcards.Attachments; },
            NameProperty = nameof(this.customerequipmentcards.Attachments)
          });
        }
        return attachments;
      }
    }

    public int DeliveryCode
    {
      get
      {
        return this.customerequipmentcards.DeliveryCode;
      }
      set
      {
        this.customerequipmentcards.DeliveryCode = value;
      }
    }

    /// <summary>
    /// There is no setter, so callers can read this delivery number but not change it.
    /// </summary>
    public int DeliveryNumber
    {
      get
      {
        return this.customerequipmentcards.DeliveryNumber;
      }
    }
  }
}
