/*
 * Reads the goods-return series number from the configuration table and builds item revision
 * records. Each record has its status text turned into an enum, and zero OLE Automation dates are
 * stored as null. The status converter is created on first use and reused by every later status
 * lookup.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class SubContracting
        {
            public static int GetGoodsReturnSeries(String token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields(new String[] { "U_ProSrsGoodsReturn" });

                // The recordset is disposed when the block ends, so the value is read and returned
                // inside it; only the first result field is used.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    // Held as dynamic so the return converts it to int at runtime; a value with no
                    // implicit int conversion throws there.
                    dynamic retVal = rs.Fields.Item(0).Value;
                    return retVal;
                }

            }
        }
        public partial class ItemRevisionInfo
        {
            private static CylaLia.Core.DI.Attributes.EnumType ResourceStatusConverter
            {
                get
                {
                    // Built lazily on the first status conversion and reused afterwards.
                    if (_resourceStatusConverter == null)
                    {
                        _resourceStatusConverter = CylaLia.Core.DI.Attributes.EnumType.GetEnumType<RevisionStatus>();
                    }
                    return _resourceStatusConverter;
                }
            }
            private static RevisionStatus GetRevisionStatus(String status)
            {
                // A null or empty status yields Active without reaching the converter.
                if (String.IsNullOrEmpty(status))
                {
                    return RevisionStatus.Active;
                }
                return (RevisionStatus)ResourceStatusConverter.getValue(status);
            }
            public ItemRevisionInfo(String itemCode, String revCode, String errorMessage, String revisionstatus = "ACT", DateTime? validFrom = null,
                DateTime? validTo = null
                    )
            {
                this.ItemCode = itemCode;
                this.RevisionCode = revCode;
                this.ErrorMessage = errorMessage;
                this.Status = GetRevisionStatus(revisionstatus);
                // DateTime.FromOADate(0) is 30 December 1899, the zero OLE Automation date; such a
                // date is stored as null, as is a missing one.
                this.ValidFrom = validFrom != null && validFrom.Value == DateTime.FromOADate(0) ? null : validFrom;
                this.ValidTo = validTo != null && validTo.Value == DateTime.FromOADate(0) ? null : validTo;
            }
        }
    }
}
