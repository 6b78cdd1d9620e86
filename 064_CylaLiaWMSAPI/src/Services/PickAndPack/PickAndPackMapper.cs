/*
 * Turns a pick-and-pack business line container into flat PickAndPackLine models. The static
 * converter emits one model per sub-line, joining the parent line's document, item and warehouse
 * fields with each sub-line's batch, bin and quantity fields. The cache-mapper members that the
 * interface requires are not supported here and throw NotSupportedException.
 */
using CylaLia.WMS.API.Base;
using System.Collections.Generic;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackMapper : IBaseCacheMapper<PickAndPackCacheObject>
    {
        private string PickAndPackWMSCode;
        
        public PickAndPackMapper(string pickAndPackWMSCode)
        {
            this.PickAndPackWMSCode = pickAndPackWMSCode;
        }

        public void Load(string token, PickAndPackCacheObject cache)
        {
            throw new System.NotSupportedException();
        }

        public bool Save(string token, PickAndPackCacheObject cache)
        {
            throw new System.NotSupportedException();
        }

        public void UpdateOriginalData(PickAndPackCacheObject inCache, PickAndPackCacheObject outCache)
        {
            throw new System.NotSupportedException();
        }

        public static List<PickAndPackLine> LineBussinesToModel(SubBusinessItemContainer line)
        {
            List<PickAndPackLine> Lines = new List<PickAndPackLine>();
            // Each sub-line is one bin or batch position of the parent line. A parent with three
            // sub-lines yields three models that share ItemCode, BaseDocEntry and PickAndPackEntry
            // but differ in BinAbs, BatchNumber and the quantities. A parent with no sub-lines
            // gives an empty list.
            foreach (var linePos in line.SubLines)
            {
                // Pkl2LinNum is read only when the sub-line has a property of that name, matched
                // ignoring case; otherwise it is 0. CatchWeightQuantity is fixed at 1, and SUCode
                // and UoMName are left empty.
                Lines.Add(new PickAndPackLine
                {
                    BaseDocEntry = (int)line["BaseDocEntry"],
                    BaseDocLineNum = (int)line["BaseDocLineNum"],
                    PickAndPackEntry = (int)line["PickAbsEntry"],
                    PickAndPackLineNum = (int)line["PickLineNum"],
                    Pkl2LinNum = linePos.Properties.Exists(x => x.Name.Equals("Pkl2LinNum", System.StringComparison.InvariantCultureIgnoreCase)) ? linePos.GetValue<int>("Pkl2LinNum") : default(int),
                    BaseDocumentType = (int)line["BaseDocumentType"],
                    BatchNumber = (string)linePos["DistNumber"],
                    BinAbs = (int)linePos["BinAbs"],
                    BinCode = (string)linePos["Location"],
                    CatchWeightQuantity = 1,
                    IsCatchWeight = (line["IsCTCatchWeight"] == "Y"),
                    ItemCode = (string)line["ItemCode"],
                    ItemName = (string)line["ItemName"],
                    MngMethod = (string)line["MngMethod"],
                    NumPerMsr = (double)line["NumPerMsr"],
                    WhsCode = (string)line["WhsCode"],
                    SUCode = "",
                    UoMCode = (string)line["UoM"],
                    UoMName = "",
                    PickQuantity = (double)linePos["PickQtty"],
                    RelQuantity = (double)linePos["RelQtty"],
                    Quantity = (double)linePos["Quantity"],
                    Ordered = (double)line["Ordered"],
                    FirstLocation = (string)line["FirstLocation"],
                    Type = (string)line["Type"]
                });
            }
            return Lines;
        }
    }
}
