/*
 * Params record for a project, plus two enums of project status and project type codes.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ProjectParams : IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Code is the only settable field and Name can only be read back, so a params object is
        /// keyed by filling Code.
        /// </summary>
        string Code { get; set; }
        string Name { get; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// A status left unassigned reads as 0, pst_Started, because 0 is the default of any enum.
    /// </summary>
    public enum ProjectStatusTypeEnum : int
    {
        pst_Started = 0,
        pst_Paused = 1,
        pst_Stopped = 2,
        pst_Finished = 3,
        pst_Canceled = 4,
    }
    public enum ProjectTypeEnum : int
    {
        pt_External = 0,
        pt_Internal = 1,
    }
    #endregion    

}
