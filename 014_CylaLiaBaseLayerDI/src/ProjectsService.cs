/*
 * Project service contract. AddProject takes a full Project and hands back ProjectParams, which
 * GetProject and DeleteProject take to name a record, and GetProjectList returns a ProjectsParams
 * of them. GetDataInterface, selected by ProjectsServiceDataInterfaces, and the XML loaders return
 * untyped objects the caller must cast.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ProjectsService : IDisposable, IBaseSap
    {
        #region Properties
        #endregion

        #region Methods
        object GetDataInterface(ProjectsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        ProjectParams AddProject(Project pIProject);
        void UpdateProject(Project pIProject);
        void DeleteProject(ProjectParams pIProjectParams);
        ProjectsParams GetProjectList();
        Project GetProject(ProjectParams pIProjectParams);
        #endregion

    }
    #endregion

    #region Enums

    public enum ProjectsServiceDataInterfaces : int
    {
        psProject = 0,
        psProjectsParams = 1,
        psProjectParams = 2,
    }
    #endregion

}
