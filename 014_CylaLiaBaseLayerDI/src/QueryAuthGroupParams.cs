/*
 * Key record naming one query authorization group, taken by GetQueryAuthGroup and
 * RemoveQueryAuthGroup. Both AuthGroupId and AuthGroupCode are settable here, so either can be
 * filled.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueryAuthGroupParams : IDisposable, IBaseSap
    {
        #region Properties
        int AuthGroupId { get; set; }

        string AuthGroupCode { get; set; }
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

}
