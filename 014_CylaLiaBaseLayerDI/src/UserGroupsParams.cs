/*
 * Collection of UserGroupParams keys, the type GetUserGroupList returns.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface UserGroupsParams : IDisposable, IBaseSap
    {
        int Count { get; }

        UserGroupParams Add();

        /// <summary>
        /// Non-generic: foreach yields object, so cast each element to UserGroupParams.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        UserGroupParams Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
