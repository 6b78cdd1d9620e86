using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Project management service. Projects are cancelled and not deleted, while subprojects have
    /// DeleteSubproject. GetSubprojectsList takes PM_SubprojectParams, which is a different type
    /// from the PM_SubprojectDocumentParams used by the single-subproject methods.
    /// </summary>
    [SAP]
    public interface ProjectManagementService : System.IDisposable, IBaseSap
    {
        #region Methods
        /// <summary>
        /// Method GetDataInterface
        /// </summary>
        object GetDataInterface(ProjectManagementServiceDataInterfaces enumMSDI);

        /// <summary>
        /// GetDataInterfaceFromXMLFile
        /// </summary>
        /// <param name="bstrFileName">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// GetDataInterfaceFromXMLString
        /// </summary>
        /// <param name="bstrXMLString">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        #region Methods: PM_ProjectDocument
        /// <summary>
        /// Method GetProject
        /// </summary>
        PM_ProjectDocumentData GetProject(PM_ProjectDocumentParams pIPM_ProjectDocumentParams);

        /// <summary>
        /// Method AddProject
        /// </summary>
        PM_ProjectDocumentParams AddProject(PM_ProjectDocumentData pIPM_ProjectDocumentData);

        /// <summary>
        /// Method UpdateProject
        /// </summary>
        void UpdateProject(PM_ProjectDocumentData pIPM_ProjectDocumentData);

        /// <summary>
        /// Method CancelProject
        /// </summary>
        void CancelProject(PM_ProjectDocumentParams pIPM_ProjectDocumentParams);
        #endregion

        #region Methods: PM_SubprojectDocument
        /// <summary>
        /// Method GetSubprojectsList
        /// </summary>
        PM_SubprojectDocumentsCollection GetSubprojectsList(PM_SubprojectParams pIPM_SubprojectParams);

        /// <summary>
        /// Method GetSubproject
        /// </summary>
        PM_SubprojectDocumentData GetSubproject(PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams);

        /// <summary>
        /// Method AddSubproject
        /// </summary>
        PM_SubprojectDocumentParams AddSubproject(PM_SubprojectDocumentData pIPM_SubprojectDocumentData);

        /// <summary>
        /// Method UpdateSubproject
        /// </summary>
        void UpdateSubproject(PM_SubprojectDocumentData pIPM_SubprojectDocumentData);

        /// <summary>
        /// Method DeleteSubproject
        /// </summary>
        void DeleteSubproject(PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams);
        #endregion




        #endregion
    }
}
