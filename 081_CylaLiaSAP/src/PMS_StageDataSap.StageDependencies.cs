/*
 * Exposes stage dependency settings by forwarding each property read and write to the wrapped
 * pms_stagedata object. Stage numbers pass through as plain ints, while dependency types are
 * converted between the CylaLia.BaseLayer.DI and SAPbobsCOM enums in both directions.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class PMS_StageDataSap : BaseCOMBridge, PMS_StageData
    {
        #region PMS_StageData members

        /// <summary>
        /// Passes the int through unchanged, with no range check of its own.
        /// </summary>
        public int DependsOnStage3
        {
            get
            {
                return pms_stagedata.DependsOnStage3;
            }

            set
            {
                pms_stagedata.DependsOnStage3 = value;
            }
        }

        public int DependsOnStage4
        {
            get
            {
                return pms_stagedata.DependsOnStage4;
            }

            set
            {
                pms_stagedata.DependsOnStage4 = value;
            }
        }

        public StageDepTypeEnum StageDependency1Type
        {
            get
            {
                // The generic argument names the target type, so the getter turns the SAPbobsCOM
                // value into the CylaLia enum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.StageDepTypeEnum>(pms_stagedata.StageDependency1Type);
            }

            set
            {
                // The setter reverses the getter's conversion and stores the value as the
                // SAPbobsCOM enum.
                pms_stagedata.StageDependency1Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value);
            }
        }

        public StageDepTypeEnum StageDependency2Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.StageDepTypeEnum>(pms_stagedata.StageDependency2Type);
            }

            set
            {
                pms_stagedata.StageDependency2Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value);
            }
        }

        /// <summary>
        /// Uses the same two-way conversion as the first and second dependency types.
        /// </summary>
        public StageDepTypeEnum StageDependency3Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.StageDepTypeEnum>(pms_stagedata.StageDependency3Type);
            }

            set
            {
                pms_stagedata.StageDependency3Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StageDepTypeEnum>(value);
            }
        }

        #endregion PMS_StageData members
    }
}
