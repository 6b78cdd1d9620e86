#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// GetDataInterface returns one of these types as an object that the caller casts.
    /// </summary>
    public enum CampaignsServiceDataInterfaces
    {
        //Campaign.
        csCampaign,
        //Collection of Campaigns ParamsCampaignsParams.
        csCampaignsParams,
        //Campaign Search ParamsCampaignParams.
        csCampaignParams
    }

    /// <summary>
    /// The campaign service interface part of resources.
    /// A campaign service record is a service record that is based on a specific campaign.
    /// </summary>
    [SAP]
    public interface CampaignsService : IDisposable, IBaseSap
    {
        /// <summary>
        ///  Gets the data interface lookup by the enum.
        /// </summary>
        /// <param name="enumMSDI">The enum MSDI.</param>
        /// <returns>Resources Interface</returns>
        object GetDataInterface(CampaignsServiceDataInterfaces enumMSDI);

        /// <summary>
        /// Gets the data interface lookup by the XML File.
        /// </summary>
        /// <param name="bstrFileName">The bstr file name.</param>
        /// <returns>Resources Interface.</returns>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// Gets the data interface lookup by the XML string.
        /// </summary>
        /// <param name="bstrXMLString">The bstr XML string.</param>
        /// <returns>Resource Interface.</returns>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        /// <summary>
        /// Adds a campaign.
        /// </summary>
        /// <param name="pICampaign">The ICampaign.</param>
        /// <returns>Campaign Params.</returns>
        CampaignParams Add(Campaign pICampaign);

        /// <summary>
        /// Updates a campaign.
        /// </summary>
        /// <param name="pICampaign">The ICampaign.</param>
        void Update(Campaign pICampaign);

        /// <summary>
        /// Deletes a campaign.
        /// </summary>
        /// <param name="pICampaignParams">The ICampaignParams.</param>
        void Delete(CampaignParams pICampaignParams);

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="pICampaignParams">The ICampaignParams.</param>
        /// <returns>Campaign object</returns>
        Campaign Get(CampaignParams pICampaignParams);

        /// <summary>
        /// Gets the list of values.
        /// </summary>
        /// <returns>CampaignsParams</returns>
        CampaignsParams GetList();

        /// <summary>
        /// Cancels a campaign.
        /// </summary>
        /// <param name="pICampaignParams">The ICampaignParams</param>
        void Cancel(CampaignParams pICampaignParams);

    }
}
