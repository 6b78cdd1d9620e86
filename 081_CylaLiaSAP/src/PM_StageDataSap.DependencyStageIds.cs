/*
 * Exposes the dependency and attachment settings of a wrapped stage object through the base-layer
 * PM_StageData interface, forwarding every read and write straight to pm_stagedata. Integer values
 * pass through unchanged, while the dependency type is converted between the two enum types on
 * each access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class PM_StageDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_StageData
    {
        /// <summary>
        /// Both enum types are named StageDepTypeEnum, so each is fully qualified: the getter
        /// converts the SAPbobsCOM value to the base-layer enum, and the setter converts it back.
        /// </summary>
        public CylaLia.BaseLayer.DI.StageDepTypeEnum StageDependency4Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.StageDepTypeEnum>(pm_stagedata.StageDependency4Type);
            }
            set
            {
                pm_stagedata.StageDependency4Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value);
            }
        }
        /// <summary>
        /// The four DependsOnStageID properties hold stage IDs with no range check here, so any
        /// value set is handed to the SAP object as is.
        /// </summary>
        public int DependsOnStageID1
        {
            get
            {
                return pm_stagedata.DependsOnStageID1;
            }
            set
            {
                pm_stagedata.DependsOnStageID1 = value;
            }
        }
        public int DependsOnStageID2
        {
            get
            {
                return pm_stagedata.DependsOnStageID2;
            }
            set
            {
                pm_stagedata.DependsOnStageID2 = value;
            }
        }
        public int DependsOnStageID3
        {
            get
            {
                return pm_stagedata.DependsOnStageID3;
            }
            set
            {
                pm_stagedata.DependsOnStageID3 = value;
            }
        }
        public int DependsOnStageID4
        {
            get
            {
                return pm_stagedata.DependsOnStageID4;
            }
            set
            {
                pm_stagedata.DependsOnStageID4 = value;
            }
        }
        /// <summary>
        /// Forwarded without validation, like the stage ID properties.
        /// </summary>
        public int AttachmentEntry
        {
            get
            {
                return pm_stagedata.AttachmentEntry;
            }
            set
            {
                pm_stagedata.AttachmentEntry = value;
            }
        }
    }
}
