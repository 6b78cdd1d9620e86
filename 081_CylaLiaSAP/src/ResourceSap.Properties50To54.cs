/*
 * Exposes five yes/no flags of the wrapped SAP resource object through the local BoYesNoEnum type.
 * Each getter converts the COM object's enum value with Wrapper.ConvertEnum, and each setter
 * converts back to SAPbobsCOM.BoYesNoEnum before assigning, so the resource field is the only
 * state involved.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	
  internal partial class ResourceSap : BaseCOMBridge, Resource,IBaseSap
	{
    public BoYesNoEnum Property50
    {
      get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property50);
      // Writes go straight to the COM object and nothing is cached here, so a later read reflects
      // whatever the resource then holds.
      set => resource.Property50 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property51
    {
      get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property51);
      set => resource.Property51 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property52
    {
      get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property52);
      set => resource.Property52 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property53
    {
      get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property53);
      set => resource.Property53 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
    }

    public BoYesNoEnum Property54
    {
      get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property54);
      set => resource.Property54 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
    }
  }
}
