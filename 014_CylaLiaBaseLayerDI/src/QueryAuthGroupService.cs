/*
 * Service contract for query authorization groups. Unlike the project service, AddQueryAuthGroup
 * returns a full QueryAuthGroup rather than a params record. Lookup and removal take
 * QueryAuthGroupParams, and the list comes back as a QueryAuthGroupCollection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueryAuthGroupService : IDisposable, IBaseSap
    {
        #region Properties
        #endregion

        #region Methods
        object GetDataInterface(QueryAuthGroupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        QueryAuthGroup AddQueryAuthGroup(QueryAuthGroup pIQueryAuthGroup);
        QueryAuthGroup GetQueryAuthGroup(QueryAuthGroupParams pIQueryAuthGroupParams);
        QueryAuthGroupCollection GetQueryAuthGroupList();

        void UpdateQueryAuthGroup(QueryAuthGroup pIQueryAuthGroup);

        void RemoveQueryAuthGroup(QueryAuthGroupParams pIQueryAuthGroupParams);
        #endregion

    }
    #endregion



    #region Enums

    /// <summary>
    /// Selects the object GetDataInterface returns. The two category group entries match the
    /// CategoryGroupCollection property on QueryAuthGroup.
    /// </summary>
    public enum QueryAuthGroupServiceDataInterfaces : int
    {
        qagsQueryAuthGroupParams = 0,
        qagsQueryAuthGroupCollection = 1,
        qagsQueryAuthGroup = 2,
        qagsCategoryGroupCollection = 3,
        qagsCategoryGroup = 4,
    }
    #endregion

}
