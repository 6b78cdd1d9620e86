/*
 * Reads the goods-return series setting from the @CT_PF_CONFIG table, and builds item revision
 * records that carry an error message.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    [Log(AttributeTargetElements = MulticastTargets.Method)]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class SubContracting
        {
            public static int GetGoodsReturnSeries(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProSrsGoodsReturn");
                // The recordset is disposed when the block exits, even on return, so the field
                // value is read inside it.
                using (CTRecordset rec = qm.ExecuteSimpleParameters(token))
                {
                    return rec.Fields.Item(0).Value;
                }
            }
        }

        public partial class ItemRevisionInfo
        {
            /// <summary>
            /// Stores the arguments as given, without null or empty checks.
            /// </summary>
            public ItemRevisionInfo(string itemCode, string revCode, string errorMessage)
            {
                ItemCode = itemCode;
                RevisionCode = revCode;
                ErrorMessage = errorMessage;
            }
        }
    }
}
