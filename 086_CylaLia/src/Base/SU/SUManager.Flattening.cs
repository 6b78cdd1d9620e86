/*
 * Converts a unit's item lines between a nested form, where each main line holds its sublines, and
 * a flat form with one subline per line, and walks Parent links up to a root unit. FlattenSU
 * copies each main line once per subline. DeFlatten regroups flat lines by ItemCode and renumbers
 * the merged sublines. Both work only on the Properties of the first child and add cloned lines
 * rather than the input's own.
 */
using CylaLia.Base.Extensions;
using CylaLia.Barcode.Decoder;
using CylaLia.WebAPI.Model.BusinessItem;
using Force.DeepCloner;
using System;
using System.Linq;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        /// <summary>
        /// Clears flatSU's first child before filling it, so earlier lines don't remain. A main
        /// line with sublines A and B yields two copies of that main line, one holding only a clone
        /// of A and one holding only a clone of B.
        /// </summary>
        private static void FlattenSU(BusinessItem su, BusinessItem flatSU)
        {
            flatSU.Childs.First().Properties.Clear();

            foreach (SubBusinessItemContainer mainLine in su.Childs.First().Properties)
            {
                foreach (SubBusinessItemContainer subline in mainLine.SubLines)
                {
                    SubBusinessItemContainer subLine = mainLine.Clone() as SubBusinessItemContainer;
                    subLine.SubLines.Clear();

                    SubBusinessItemContainer clonedSubLine = subline.Clone() as SubBusinessItemContainer;

                    subLine.SubLines.Add(clonedSubLine);
                    flatSU.Childs.First().Properties.Add(subLine);
                }

                // Without this branch, a main line with no sublines would be missing from the flat
                // result.
                if (mainLine.SubLines is null || !mainLine.SubLines.Any())
                {
                    SubBusinessItemContainer subLine = mainLine.Clone() as SubBusinessItemContainer;

                    flatSU.Childs.First().Properties.Add(subLine);
                }
            }
        }

        public static BusinessItem DeFlatten(LicensePlate su)
        {
            // The input stays unchanged, and lines are read from a second clone so the lines added
            // here are not the input's objects. For flat lines X(A) and X(B) that share ItemCode
            // X, the first is kept and gains B, giving X(A, B) with LineId 0 and 1.
            var clonedSU = su.DeepClone();

            var deSU = clonedSU.Childs.First().Properties;
            deSU.Clear();

            foreach (var pairs in su.DeepClone().Childs.First().Properties.GroupBy(k => k["ItemCode"]).ToList())
            {
                var mainLines = pairs.ToList();

                var first = mainLines.FirstOrDefault();

                deSU.Add(first);
                deSU.LastOrDefault().SubLines.AddRange(mainLines.Skip(1).SelectMany(w => w.SubLines));
                RenumerateLines(deSU.LastOrDefault().SubLines);
            }
            return clonedSU;
        }

        private static void RenumerateLines(SubBusinessItemContainers subBisnessItem)
        {
            // Assigns LineId 0, 1, 2 and so on, in list order.
            int loop = 0;
            subBisnessItem.ToList().ForEach(sub => sub["LineId"] = loop++);
        }

        private static void AddSerializationDatainfo(BusinessItem su, SubBusinessItemContainer suI, SimpleBusinessItem irLine)
        {
            // Serial numbers are used only when an SUAction header exists and is not
            // ConvertToUnitContent; otherwise the unit's own Code is recorded.
            if (su.Header.Count(pr => pr.Name.Equals("SUAction", StringComparison.InvariantCultureIgnoreCase)) > 0 &&
                su.Header.GetValue<int>("SUAction") != (int)SUAction.ConvertToUnitContent)
            {
                irLine.Header.Add(new BusinessProperty { Name = "SerializationData", Value = suI.SerialNumbers });
            }
            else
            {
                irLine.Header.Add(new BusinessProperty { Name = "SerializationData", Value = su["Code"] });
            }
        }

        public WebAPI.Model.BusinessItem.LicensePlate GetSURoot(string suCode, bool ignoreStatus = false, bool addSelectedQtyProperty = false)
        {
            // Fetches each unit with the same flags, follows its Parent code upward until a unit
            // has an empty Parent, and returns that topmost unit.
            LicensePlate license;
            bool check;
            do
            {
                license = GetSU(suCode, ignoreStatus, addSelectedQtyProperty);
                dynamic code = license["Parent"];

                check = string.IsNullOrEmpty(code);

                if (!check)
                {
                    suCode = code;
                    license = null;
                }
            } while (!check);

            return license;
        }
    }
}
