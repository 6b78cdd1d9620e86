/*
 * List of ProjectParams, the type ProjectsService.GetProjectList returns. GetEnumerator yields
 * plain objects, so a foreach must type its variable, as in foreach (ProjectParams p in list), to
 * get each item cast.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ProjectsParams : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        ProjectParams Item(object vtIndex);
        ProjectParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

}
