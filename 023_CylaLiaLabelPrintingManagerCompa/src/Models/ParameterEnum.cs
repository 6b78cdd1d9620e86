/*
 * Names the parameters a rule can refer to. Members are numbered implicitly from 0 in the order
 * listed. Each Description holds the text token for its parameter, usually a "$" prefix followed
 * by the member name.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using System.ComponentModel;

    public enum ParameterEnum
    {
        [Description("$ItemCode")]
        ItemCode,
        [Description("$ItemGroup")]
        ItemGroup,
        [Description("$TransactionType")]
        TransactionType,
        [Description("$CardCode")]
        CardCode,
        [Description("$CardGroup")]
        CardGroup,
        [Description("$Template")]
        Template,
        [Description("$User")]
        User,
        [Description("$Employee")]
        Employee,
        [Description("$Requester")]
        Requester,
        [Description("$DocumentType")]
        DocumentType,
        [Description("$DocumentKey")]
        DocumentKey,
        [Description("$DocumentSubKey")]
        DocumentSubKey,
        [Description("$DistNumber")]
        DistNumber,
        [Description("$ItemName")]
        ItemName,
        [Description("$Quantity")]
        Quantity,
        /// <summary>
        /// This description does not follow the member name. Code that matches on descriptions must
        /// look for "$UoM", not "$UnitOfMeasure".
        /// </summary>
        [Description("$UoM")]
        UnitOfMeasure,

        [Description("Weight")]
        Weight
    }
}
