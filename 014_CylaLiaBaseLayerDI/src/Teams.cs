/*
 * Team business object with header fields, a TeamMembers line collection and methods to load, add,
 * update, remove or export it as XML.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Teams : IBaseSap, IDisposable
    {
        DataBrowser Browser { get; }

        UserFields UserFields { get; }

        int TeamID { get; }

        string TeamName { get; set; }

        string Description { get; set; }

        TeamMembers TeamMembers { get; }

        void SaveToFile(string bstrFileName);

        /// <summary>
        /// Because the parameter is ref, the implementation may replace the caller's variable, so
        /// pass an assignable variable.
        /// </summary>
        void SaveXML(ref string pbstrFileName);

        string GetAsXML();

        int Add();

        int Update();

        int Remove();

        bool GetByKey(int lTeamID);
    }
}
