/*
 * Key object for a material group: AbsEntry can be set and MaterialGroupCode is read-only;
 * MaterialGroupsService returns it from AddMaterialGroup and takes it in GetMaterialGroup and
 * DeleteMaterialGroup.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialGroupParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialGroupParams", Version = "2.0")]
    public interface MaterialGroupParams : System.IDisposable, IBaseSap
    {
        int AbsEntry
        {
            get; set;
        }

        string MaterialGroupCode
        {
            get;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
