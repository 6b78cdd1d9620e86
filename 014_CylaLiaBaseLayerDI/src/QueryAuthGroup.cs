/*
 * A query authorization group record with its category groups, readable and writable as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueryAuthGroup : IDisposable, IBaseSap
    {
        #region Properties
        string AuthGroupCode { get; set; }

        string AuthGroupDes { get; set; }

        /// <summary>
        /// AuthGroupId is read-only here but settable on QueryAuthGroupParams, so the id can only
        /// be assigned through the params type.
        /// </summary>
        int AuthGroupId { get; }

        CategoryGroupCollection CategoryGroupCollection { get; }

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
