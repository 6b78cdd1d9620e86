/*
 * Contract for reading and changing time sheets. GetDataInterface, picked by the enum below, and
 * the two XML loaders return an untyped object that the caller casts to PM_TimeSheetData or
 * PM_TimeSheetParams. AddTimeSheet takes full data and returns params, which GetTimeSheet and
 * DeleteTimeSheet take as their key. UpdateTimeSheet takes full data again.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ProjectManagementTimeSheetService : IDisposable, IBaseSap
    {
        #region Properties
        #endregion

        #region Methods
        object GetDataInterface(ProjectManagementTimeSheetServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        PM_TimeSheetData GetTimeSheet(PM_TimeSheetParams pIPM_TimeSheetParams);
        PM_TimeSheetParams AddTimeSheet(PM_TimeSheetData pIPM_TimeSheetData);
        void UpdateTimeSheet(PM_TimeSheetData pIPM_TimeSheetData);
        void DeleteTimeSheet(PM_TimeSheetParams pIPM_TimeSheetParams);
        #endregion

    }
    #endregion

    #region Enums

    public enum ProjectManagementTimeSheetServiceDataInterfaces : int
    {
        pmtssPM_TimeSheetData = 0,
        pmtssPM_TimeSheetLineDataCollection = 1,
        pmtssPM_TimeSheetLineData = 2,
        pmtssPM_TimeSheetParams = 3,
    }
    #endregion

}
