/*
 * Exposes the completion, finish state, owner and dependency values of a stage record by reading
 * and writing the matching members of the pms_stagedata object held by the class. Each property
 * except IsFinished passes its value through unchanged in both directions, so a getter returns
 * whatever that object currently holds. IsFinished alone converts between this layer's BoYesNoEnum
 * and SAPbobsCOM.BoYesNoEnum.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class PMS_StageDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_StageData
    {
        public double OpenAmountPurchase
        {
            get
            {
                return pms_stagedata.OpenAmountPurchase;
            }
            set
            {
                pms_stagedata.OpenAmountPurchase = value;
            }
        }

        /// <summary>
        /// The percentage is neither clamped nor rescaled here, so the stored double is returned as
        /// it is.
        /// </summary>
        public double PercentualCompletness
        {
            get
            {
                return pms_stagedata.PercentualCompletness;
            }

            set
            {
                pms_stagedata.PercentualCompletness = value;
            }
        }

        public BoYesNoEnum IsFinished
        {
            get
            {
                // Reads the SAP-side value and converts it to the interface's enum type through
                // Wrapper.ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(pms_stagedata.IsFinished);
            }

            set
            {
                // The setter runs the conversion the other way before storing the value.
                pms_stagedata.IsFinished = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int StageOwner
        {
            get
            {
                return pms_stagedata.StageOwner;
            }

            set
            {
                pms_stagedata.StageOwner = value;
            }
        }

        /// <summary>
        /// Both dependency slots are plain ints written straight through to the SAP object.
        /// </summary>
        public int DependsOnStage1
        {
            get
            {
                return pms_stagedata.DependsOnStage1;
            }

            set
            {
                pms_stagedata.DependsOnStage1 = value;
            }
        }

        public int DependsOnStage2
        {
            get
            {
                return pms_stagedata.DependsOnStage2;
            }

            set
            {
                pms_stagedata.DependsOnStage2 = value;
            }
        }
    }
}
