/*
 * Exposes the stage dependency and attachment fields of the wrapped SAPbobsCOM stage object
 * through the base-layer PMS_StageData interface, forwarding every get and set directly to
 * pms_stagedata.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class PMS_StageDataSap : BaseCOMBridge, BaseLayer.DI.PMS_StageData
    {
        /// <summary>
        /// Wrapper.ConvertEnum maps the value between the base-layer and SAPbobsCOM
        /// StageDepTypeEnum types, in both directions.
        /// </summary>
        public BaseLayer.DI.StageDepTypeEnum StageDependency4Type { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.StageDepTypeEnum>(pms_stagedata.StageDependency4Type); set => pms_stagedata.StageDependency4Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value); }
        /// <summary>
        /// The stage ID properties pass integers through unchanged, with no range or existence
        /// check here.
        /// </summary>
        public int DependsOnStageID1 { get => pms_stagedata.DependsOnStageID1; set => pms_stagedata.DependsOnStageID1 = value; }
        public int DependsOnStageID2 { get => pms_stagedata.DependsOnStageID2; set => pms_stagedata.DependsOnStageID2 = value; }
        public int DependsOnStageID3 { get => pms_stagedata.DependsOnStageID3; set => pms_stagedata.DependsOnStageID3 = value; }
        public int DependsOnStageID4 { get => pms_stagedata.DependsOnStageID4; set => pms_stagedata.DependsOnStageID4 = value; }
        public int AttachmentEntry { get => pms_stagedata.AttachmentEntry; set => pms_stagedata.AttachmentEntry = value; }
    }
}
