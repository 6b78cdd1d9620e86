/*
 * Wraps a SAPbobsCOM PMS_StageData COM object behind the CylaLia PMS_StageData interface, passing
 * each property read and write straight through to it. Only the access token is held in the
 * wrapper itself.
 */
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMS_StageData))]
    partial class PMS_StageDataSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_StageData
    {
        /// <summary>
        /// Every stage property reads or writes this object directly, so it must be set before any
        /// of them is used.
        /// </summary>
        private SAPbobsCOM.PMS_StageData pms_stagedata;

        public SAPbobsCOM.PMS_StageData OriginalSapObject { get => pms_stagedata; private set => pms_stagedata = value; }
        /// <summary>
        /// The object is stored without a null check, so a null argument surfaces later as a
        /// NullReferenceException on first property access.
        /// </summary>
        public PMS_StageDataSap(SAPbobsCOM.PMS_StageData __pms_stagedata)
        {
            pms_stagedata = __pms_stagedata;
        }

        #region PMS_StageData Members


        /// <summary>
        /// This token is never forwarded to the wrapped COM object.
        /// </summary>
        string accessToken;
        public string Token { get => accessToken; set => accessToken = value; }

        /// <summary>
        /// Read-only here: there is no setter, so the line id cannot be changed through this
        /// wrapper.
        /// </summary>
        public int LineId
        {
            get
            {
                return pms_stagedata.LineId;
            }
        }


        public int StageID
        {
            get
            {
                return pms_stagedata.StageID;
            }
        }


        public int StageType { get => pms_stagedata.StageType; set => pms_stagedata.StageType = value; }


        public DateTime StartDate { get => pms_stagedata.StartDate; set => pms_stagedata.StartDate = value; }


        public DateTime CloseDate { get => pms_stagedata.CloseDate; set => pms_stagedata.CloseDate = value; }


        private CylaLia.BaseLayer.DI.Fields userfields;

        #endregion
    }
}
