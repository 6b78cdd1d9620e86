/*
 * Exposes the menu and form settings of a wrapped user-object definition. Strings and integers
 * pass straight through to the underlying userobjectsmd object. The two yes/no properties convert
 * between the layer's own BoYesNoEnum and SAPbobsCOM.BoYesNoEnum on every get and set.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class UserObjectsMDSap : BaseCom.BaseCOMBridge, UserObjectsMD
	{
	public CylaLia.BaseLayer.DI.BoYesNoEnum MenuItem
	{
		get
		{
			// Callers see only the layer's enum, while the setter converts back to the SAPbobsCOM
			// type.
			return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(userobjectsmd.MenuItem);
		}
		set
		{
			userobjectsmd.MenuItem =  Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}
	}
	public string MenuCaption
	{
		get
		{
			return userobjectsmd.MenuCaption;
		}
		set
		{
			userobjectsmd.MenuCaption = value;
		}
	}
	public int FatherMenuID
	{
		get
		{
			return userobjectsmd.FatherMenuID;
		}
		set
		{
			userobjectsmd.FatherMenuID = value;
		}
	}
	public int Position
	{
		get
		{
			return userobjectsmd.Position;
		}
		set
		{
			userobjectsmd.Position = value;
		}
	}
	public string MenuUID
	{
		get
		{
			return userobjectsmd.MenuUID;
		}
		set
		{
			userobjectsmd.MenuUID = value;
		}
	}
	/// <summary>
	/// Uses the same two-way enum conversion as MenuItem.
	/// </summary>
	public CylaLia.BaseLayer.DI.BoYesNoEnum EnableEnhancedForm
	{
		get
		{
			return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(userobjectsmd.EnableEnhancedForm);
		}
		set
		{
			userobjectsmd.EnableEnhancedForm = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}
	}
	}
}
