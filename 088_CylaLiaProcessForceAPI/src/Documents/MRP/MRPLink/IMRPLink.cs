/*
 * Describes a record that links a recommendation code to a base document entry, number and line,
 * and to the item type, item, revision and quantity involved, with two version strings. Its
 * attribute lists DELETE and PUT as excluded methods.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.MRP.MRPLink
{
    [AppEngineUDOBeanAttribute(ObjectType = "MRPLink", ObjectCode = "CT_PF_MRP_Link", TableName = "@CT_PF_OLMR", ExcludedHttpMethods = "DELETE,PUT")]
    public interface IMRPLink : IUDOBean
    {
        /// <summary>
        /// The key here is an int, unlike the string keys of the other headers here.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        new int Code { get; set; }

        new string Name { get; set; }

        string U_PFDBVersion { get; set; }

        string U_PFVersion { get; set; }

        string U_RecomendationCode { get; set; }

        string U_DocumentType { get; set; }

        int U_BaseDocEntry { get; set; }

        int U_BaseDocNum { get; set; }

        int U_BaseDocLine { get; set; }

        double U_Quantity { get; set; }

        string U_ItemType { get; set; }

        string U_ItemCode { get; set; }

        string U_Revision { get; set; }
    }
}
