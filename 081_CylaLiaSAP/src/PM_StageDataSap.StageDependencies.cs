/*
 * Exposes stage-dependency settings of the wrapped pm_stagedata object through the BaseLayer
 * PM_StageData interface. Integer values are forwarded unchanged, while enum values are converted
 * in each direction with Wrapper.ConvertEnum.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	partial class PM_StageDataSap : BaseCOMBridge, BaseLayer.DI.PM_StageData
	{
		/// <summary>
		/// The stage number passes straight through to pm_stagedata, with no conversion or range
		/// check here.
		/// </summary>
		public int DependsOnStage3 { get => pm_stagedata.DependsOnStage3; set => pm_stagedata.DependsOnStage3 = value; }
		public int DependsOnStage4 { get => pm_stagedata.DependsOnStage4; set => pm_stagedata.DependsOnStage4 = value; }
		/// <summary>
		/// A read converts the SAPbobsCOM value to the BaseLayer enum, and a write converts it
		/// back; dependency types 2 and 3 follow the same pattern.
		/// </summary>
		public BaseLayer.DI.StageDepTypeEnum StageDependency1Type { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.StageDepTypeEnum>(pm_stagedata.StageDependency1Type); set => pm_stagedata.StageDependency1Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value); }
		public BaseLayer.DI.StageDepTypeEnum StageDependency2Type { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.StageDepTypeEnum>(pm_stagedata.StageDependency2Type); set => pm_stagedata.StageDependency2Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value); }
		public BaseLayer.DI.StageDepTypeEnum StageDependency3Type { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.StageDepTypeEnum>(pm_stagedata.StageDependency3Type); set => pm_stagedata.StageDependency3Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value); }
	}
}
