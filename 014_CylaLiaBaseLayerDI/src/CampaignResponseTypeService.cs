#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selector for GetDataInterface; each member names the data interface type that call returns
    /// as an object.
    /// </summary>
    public enum CampaignResponseTypeServiceDataInterfaces
    {
        /// <summary>
        /// Ordinal values follow declaration order, so inserting a member shifts every later value.
        /// </summary>
        crtsCampaignResponseType,
        crtsCampaignResponseTypeParamsCollection,
        crtsCampaignResponseTypeParams
    }

    /// <summary>
    /// The CampaignResponseType service part of resources.
    /// </summary>
    [SAP]
    public interface CampaignResponseTypeService : IDisposable, IBaseSap
    {
        /// <summary>
        /// Gets the data interface lookup by the enu.
        /// </summary>
        /// <param name="enumMSDI">The enum MSDI.</param>
        /// <returns>Resources Interface</returns>
        object GetDataInterface(CampaignResponseTypeServiceDataInterfaces enumMSDI);
        /// <summary>
        /// Gets the data interface from XML file.
        /// </summary>
        /// <param name="bstrFileName">The bstr file name.</param>
        /// <returns>Resources Interface</returns>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// Gets the data interface from the XML string.
        /// </summary>
        /// <param name="bstrXMLString">The bstr XML string.</param>
        /// <returns>Campaign Response Type</returns>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        /// <summary>
        /// Gets a resources campaign response type.
        /// </summary>
        /// <param name="pICampaignResponseTypeParams">The ICampaignResponseTypeParams.</param>
        /// <returns>Response type.</returns>
        CampaignResponseType GetResponseType(CampaignResponseTypeParams pICampaignResponseTypeParams);
        /// <summary>
        /// Adds the campaign response type.
        /// </summary>
        /// <param name="pICampaignResponseType">Type of the pICampaignResponse.</param>
        /// <returns>The response type.</returns>
        CampaignResponseTypeParams AddResponseType(CampaignResponseType pICampaignResponseType);
        /// <summary>
        /// Takes the full response type, while delete takes only the params row.
        /// </summary>
        void UpdateResponseType(CampaignResponseType pICampaignResponseType);
        /// <summary>
        /// Identifies the record by the params row returned from AddResponseType or the list.
        /// </summary>
        void DeleteResponseType(CampaignResponseTypeParams pICampaignResponseTypeParams);
        /// <summary>
        /// Each row carries code, description and active flag, all read-only except the code.
        /// </summary>
        CampaignResponseTypeParamsCollection GetResponseTypeList();
    }
}
