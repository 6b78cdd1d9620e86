/*
 * Exposes five yes/no settings of the wrapped SAP resource object through the base-layer Resource
 * interface, converting between the base layer's BoYesNoEnum and the SAPbobsCOM BoYesNoEnum on
 * every read and write.
 */
namespace CylaLia.SAP {
  using CylaLia.BaseLayer;
  using CylaLia.SAP.Wrapper;
  using CylaLia.BaseLayer.DI;

  internal partial class ResourceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Resource {
    /// <summary>
    /// The getter converts the COM value into the base-layer enum, and the setter converts the
    /// other way before assigning, so each access goes straight to this.resource.
    /// </summary>
    public BoYesNoEnum Property35 {
      get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property35);
      set => this.resource.Property35 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property36 {
      get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property36);
      set => this.resource.Property36 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property37 {
      get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property37);
      set => this.resource.Property37 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property38 {
      get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property38);
      set => this.resource.Property38 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
    }

    /// <summary>
    /// Uses the same pattern as the properties above; nothing is stored in this class, so a read
    /// returns whatever this.resource currently holds.
    /// </summary>
    public BoYesNoEnum Property39 {
      get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property39);
      set => this.resource.Property39 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
    }
  }
}
