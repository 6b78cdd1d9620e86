/*
 * Exposes a project stage's open purchase amount, percent completion, finished flag, owner and two
 * stage dependencies by forwarding each property to the wrapped pm_stagedata object. Getters read
 * straight through. Setters carry PostSharp's Log attribute, so each assignment is logged.
 * IsFinished alone converts between the base-layer and SAPbobsCOM BoYesNoEnum types, in both
 * directions.
 */
#pragma warning disable 1591

namespace CylaLia.SAP
{
    internal partial class PM_StageDataSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.PM_StageData, global::System.IDisposable, global::CylaLia.BaseLayer.IBaseSap
    {
        public double OpenAmountPurchase
        {
            get
            {
                return pm_stagedata.OpenAmountPurchase;
            }
            // Only setters are logged; reads through the getters are not.
            [global::PostSharp.Patterns.Diagnostics.Log]
            set
            {
                pm_stagedata.OpenAmountPurchase = value;
            }
         }
         public double PercentualCompletness
         {
             get
             {
                 return pm_stagedata.PercentualCompletness;
             }
            [global::PostSharp.Patterns.Diagnostics.Log]
            set
             {
                 pm_stagedata.PercentualCompletness = value;
             }
         }
         public global::CylaLia.BaseLayer.DI.BoYesNoEnum IsFinished
         {
             get
             {
                 // The COM enum value is mapped onto the base-layer enum so callers never see
                 // SAPbobsCOM types.
                 return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(pm_stagedata.IsFinished);
             }
            [global::PostSharp.Patterns.Diagnostics.Log]
             set
             {
                 // This is the reverse mapping, so a value read and written back round-trips
                 // through both ConvertEnum calls.
                 pm_stagedata.IsFinished = global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
             }
         }
         public int StageOwner
         {
             get
             {
                 return pm_stagedata.StageOwner;
             }
            [global::PostSharp.Patterns.Diagnostics.Log]
            set
             {
                 pm_stagedata.StageOwner = value;
             }
         }
         /// <summary>
         /// Each dependency is an int passed through unchanged.
         /// </summary>
         public int DependsOnStage1
         {
             get
             {
                 return pm_stagedata.DependsOnStage1;
             }
            [global::PostSharp.Patterns.Diagnostics.Log]
            set
             {
                 pm_stagedata.DependsOnStage1 = value;
             }
         }
         public int DependsOnStage2
         {
             get
             {
                 return pm_stagedata.DependsOnStage2;
             }
            [global::PostSharp.Patterns.Diagnostics.Log]
            set
             {
                 pm_stagedata.DependsOnStage2 = value;
             }
         }
     }
}
#pragma warning restore 1591
