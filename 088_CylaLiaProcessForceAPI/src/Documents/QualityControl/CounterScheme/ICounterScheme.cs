/*
 * Declares the counter scheme master record, keyed by a settable Code. It combines a scheme type,
 * a numeric value with its unit type, a penalty value, a QC document kind and a set of yes/no
 * flags.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme
{
    /// <summary>
    /// The attribute gives an object type and a table but no object code, unlike the other master
    /// records here.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "Counter",
        TableName = "@CT_PF_OCTR")]
    public interface ICounterScheme : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        CounterSchemeType U_Type { get; set; }

        double U_Value { get; set; }

        CounterSchemeUoMType U_UoMType { get; set; }

        YesNoType U_GoodsReceiptPo { get; set; }

        YesNoType U_PenaltyQcTest { get; set; }
        
        double U_PenaltyCounterVal { get; set; }

        CounterSchemeQcDocument U_QcDocument { get; set; }
        
        YesNoType U_BusinessPartner { get; set; }
        
        YesNoType U_TransactionType { get; set; }
        
        YesNoType U_Item { get; set; }
        
        YesNoType U_Revision { get; set; }

        YesNoType U_TestProtocol { get; set; }

        YesNoType U_Batch { get; set; }

        YesNoType U_Serial { get; set; }

        string U_Remarks { get; set; }
    }

}
