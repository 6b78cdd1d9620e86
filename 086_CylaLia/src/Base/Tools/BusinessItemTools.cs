/*
 * Provides a lazily cached XML serializer for BusinessObject, updates a line's PickNumber and
 * LineCount after a quantity change, and decides whether an item lies inside an SU area while
 * reporting the code found. Only the serializer is stored, in the root work item's item
 * collection.
 */
namespace CylaLia.Base.Tools
{
    using System;
    using System.Linq;
    using CylaLia.Base.Extensions;
    using CylaLia.WebAPI.Model;
    using CylaLia.WebAPI.Model.BO;
    using CylaLia.WebAPI.Model.BusinessItem;
    using OpenNETCF.IoC;
    using BusinessItem = WebAPI.Model.BusinessItem.BusinessItem;

    public partial class BusinessItemTools
    {
        public static System.Xml.Serialization.XmlSerializer BusinessObjectSerializer
        {
            get
            {
                // The serializer is built on the first call and stored under this key, so later
                // calls reuse that single instance.
                var serializer = RootWorkItem.Items.Get<System.Xml.Serialization.XmlSerializer>("BusinessObjectSerializer");
                if (serializer == null)
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BusinessObject));
                    RootWorkItem.Items.Add(serializer, "BusinessObjectSerializer");
                }

                return serializer;
            }
        }

        public static void SetPickNumer(SubBusinessItemContainer line, double fromQty, double diff)
        {
            if (line.Properties.Any(pr => pr.Name.Equals("PickNumber", StringComparison.InvariantCultureIgnoreCase)))
            {
                if (diff != 0)
                {
                    // With a quantity before the change or several sub lines, the counter steps by
                    // one toward the sign of diff; otherwise it is cancelled out. For example,
                    // PickNumber 3, fromQty 0, one sub line and diff 5 give a delta of -3 and a
                    // result of 0.
                    dynamic deltaName = (fromQty != 0 || line.SubLines.Count > 1) ? (diff > 0 ? 1 : -1) : line["PickNumber"] * -1;
                    line["PickNumber"] += deltaName;
                }
            }
            else
            {
                // A line without the property starts at 1 when fromQty is nonzero, else at 0.
                line["PickNumber"] = fromQty == 0 ? 0 : 1;
            }

            // Keeps a -1 step from leaving a negative count.
            line["PickNumber"] = Math.Max(line["PickNumber"], 0);
            line["LineCount"] = line.SubLines.Count;
        }

        public static bool IsInsideSU(BusinessItem parent, BusinessItem bi, ref string enableAreaCode)
        {
            bool sucheck = false;
            // An enabled area on the parent counts as inside but leaves enableAreaCode unchanged.
            dynamic bstrue =
            parent.Header.Exists(k => k.Name.EqualsICIC("EnableArea")) && parent.Header["EnableArea"] &&
            !string.IsNullOrEmpty(parent.Header["EnableAreaCode"]);
            if (bstrue)
            {
                sucheck = true;
            }

            // The checks run in order and stop at the first match: the item's EnableAreaCode, then
            // EnableAreaCodeLine, then the parent's item code.
            if (!sucheck)
            {
                dynamic bs =
                bi.Header.Exists(k => k.Name.EqualsICIC("EnableAreaCode")) &&
                !string.IsNullOrEmpty(bi.Header["EnableAreaCode"]);
                if (bs)
                {
                    sucheck = true;
                    enableAreaCode = bi.Header["EnableAreaCode"];
                }
            }

            if (!sucheck)
            {
                dynamic bslt =
                bi.Header.Exists(k => k.Name.EqualsICIC("EnableAreaCodeLine")) &&
                !string.IsNullOrEmpty(bi.Header["EnableAreaCodeLine"]);
                if (bslt)
                {
                    sucheck = true;
                    enableAreaCode = bi.Header["EnableAreaCodeLine"];
                }
            }

            if (!sucheck)
            {
                var itemCodeBi = parent.GetValue<string>("ItemCode");
                if (!string.IsNullOrEmpty(itemCodeBi))
                {
                    // The parent needs at least one child. The first matching property of that
                    // child must have ItemType SU, and a missing ItemType counts as empty.
                    var sbi = parent.Childs[0].Properties.Where(k => k.GetValue<string>("ItemCode").EqualsICIC(itemCodeBi))
                        .FirstOrDefault();
                    sucheck = sbi != null && sbi.GetValue<string>("ItemType", "").EqualsICIC("SU");
                    if (sucheck)
                    {
                        enableAreaCode = itemCodeBi;
                    }
                }
            }

            return sucheck;
        }
    }
}
