/*
 * Declares a material group data object with a read-only int AbsEntry and a settable
 * MaterialGroupCode and Description; MaterialGroupsService adds, updates and returns it.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialGroup
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialGroup", Version = "2.0")]
    public interface MaterialGroup : System.IDisposable, IBaseSap
    {

        int AbsEntry
        {
            get;
        }

        string MaterialGroupCode
        {
            get; set;
        }

        string Description
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
