/*
 * Wraps a SAPbobsCOM.PM_StageData COM object so callers can use it through the PM_StageData
 * interface. Each data property reads from or writes to the wrapped object directly, with no
 * caching, so changes show up on that object at once.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.PM_StageData))]
    internal partial class PM_StageDataSap : BaseCOMBridge , PM_StageData
    {
        /// <summary>
        /// Given by the constructor and never replaced afterwards. If it is null, every forwarding
        /// property throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.PM_StageData pm_stagedata;
        /// <summary>
        /// Kept only in this wrapper and never passed to the wrapped object.
        /// </summary>
        string tokenValue;
        Fields userfields;
        public SAPbobsCOM.PM_StageData OriginalSapObject
        {
            get
            {
                return pm_stagedata;
            }
            private set
            {
                this.pm_stagedata=value;
            }
        }

        public PM_StageDataSap(SAPbobsCOM.PM_StageData __pm_stagedata) 
        { 
            this.pm_stagedata =__pm_stagedata;
    
        }
        public string Token
        {
            get
            {
                return tokenValue;
            }
            set
            {
               tokenValue= value;
            }
        }
    /// <summary>
    /// LineId and StageID have no setters here.
    /// </summary>
    public int LineId{get{ return pm_stagedata.LineId;}}

    public int StageID{get{ return pm_stagedata.StageID;}}

    /// <summary>
    /// Values are written to the wrapped object without any checks in this class.
    /// </summary>
    public int StageType
    {
        get
        {
            return pm_stagedata.StageType;
        }

        set
        {
            pm_stagedata.StageType = value; 
        }
    }

    public System.DateTime StartDate
    {
        get
        {
            return pm_stagedata.StartDate;
        }

        set
        {
            pm_stagedata.StartDate = value; 
        }
    }

    public System.DateTime CloseDate
    {
        get
        {
            return pm_stagedata.CloseDate;
        }

        set
        {
            pm_stagedata.CloseDate = value; 
        }
    }

    }
}
