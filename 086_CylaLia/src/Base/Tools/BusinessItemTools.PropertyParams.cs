/*
 * Helpers that read and write the loose property list and the named child collections of a
 * BusinessItem. The Update methods upsert a property by case-insensitive name, storing the value
 * as text plus a type tag; AddProperty only appends. The readers look up one key in
 * ChildrenDictionary and return an empty list or null when that key is absent; several of them
 * first keep only the entries at even positions. The quantity helpers build unit-of-measure
 * formula strings and pass them to Parser.CucumerUnits.Calculate unless the conversion is
 * one-to-one, and GetLineQuantity picks a sub-line by bin and distribution number and reads one of
 * its quantity properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// Appends without checking for an existing property of the same name, so calling it twice
        /// adds two entries. Only double and string runtime values are stored; any other value is
        /// ignored. A double such as 2.5 is always written as "2.5", whatever the current culture.
        /// </summary>
        public static void AddProperty(BusinessItem businessItem, string propertyName, dynamic value)
        {
            var isDouble = value is double;
            var isString = value is string;

            if (isDouble)
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = ((double)value).ToString(System.Globalization.CultureInfo.InvariantCulture), Type = "double" });
            }
            else if (isString)
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = (string)value, Type = "string" });
            }
        }

        /// <summary>
        /// Upsert: the first property whose name matches case-insensitively gets its value and type
        /// overwritten; otherwise a new one is appended. true is stored as "1" and false as "0",
        /// with type "bool".
        /// </summary>
        public static void UpdateBoolParam(BusinessItem businessItem, string propertyName, bool value)
        {
            if (businessItem.Properties.Exists(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Find repeats the same predicate as Exists, so it cannot return null here.
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Value = value ? "1" : "0";
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Type = "bool";
            }
            else
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = value ? "1" : "0", Type = "bool" });
            }
        }

        /// <summary>
        /// Same upsert pattern with type "double". The invariant culture keeps the decimal point
        /// fixed, so 1234.5 is stored as "1234.5" rather than "1234,5".
        /// </summary>
        public static void UpdateDoubleParam(BusinessItem businessItem, string propertyName, double value)
        {
            if (businessItem.Properties.Exists(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)))
            {
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Type = "double";
            }
            else
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture), Type = "double" });
            }
        }

        /// <summary>
        /// Same upsert pattern with type "int", using the default ToString formatting.
        /// </summary>
        public static void UpdateIntParam(BusinessItem businessItem, string propertyName, int value)
        {
            if (businessItem.Properties.Exists(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)))
            {
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Value = value.ToString();
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Type = "int";
            }
            else
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = value.ToString(), Type = "int" });
            }
        }

        /// <summary>
        /// Same upsert pattern with type "string". Calling ToString on a null value throws
        /// NullReferenceException, in both the update and the append branch.
        /// </summary>
        public static void UpdateTextParam(BusinessItem businessItem, string propertyName, string value)
        {
            if (businessItem.Properties.Exists(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)))
            {
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Value = value.ToString();
                businessItem.Properties.Find(k => k.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).Type = "string";
            }
            else
            {
                businessItem.Properties.Add(new BusinessProperty() { Name = propertyName, Value = value.ToString(), Type = "string" });
            }
        }

        /// <summary>
        /// Converts every entry under "BatchNumbers" with CastTo into a new list, or returns an
        /// empty list when the key is missing.
        /// </summary>
        public static List<LineBatchNumbersContainer> GetPmBatchNumbers(BusinessItem businessItem)
        {
            if (!businessItem.ChildrenDictionary.ContainsKey("BatchNumbers"))
                return new List<LineBatchNumbersContainer>();
            return businessItem.ChildrenDictionary["BatchNumbers"].ConvertAll(x => x.CastTo<LineBatchNumbersContainer>());
        }

        /// <summary>
        /// Reads the same "BatchNumbers" key as GetPmBatchNumbers, so both return the same content.
        /// </summary>
        public static List<LineBatchNumbersContainer> GetPmSerialNumbers(BusinessItem businessItem)
        {
            if (!businessItem.ChildrenDictionary.ContainsKey("BatchNumbers"))
                return new List<LineBatchNumbersContainer>();
            return businessItem.ChildrenDictionary["BatchNumbers"].ConvertAll(x => x.CastTo<LineBatchNumbersContainer>());
        }

        public static List<SubBusinessItemContainer> GetPmQuantities(BusinessItem businessItem, int lineNo)
        {
            if (!businessItem.ChildrenDictionary.ContainsKey("Quantities"))
                return new List<SubBusinessItemContainer>();

            var quantities = businessItem.ChildrenDictionary["Quantities"];
            // Keeps positions 0, 2, 4 and so on; with five entries, indices 0, 2 and 4 survive.
            // IndexOf returns the first equal entry, so repeated entries all take the position of
            // the first one.
            var resultQuantities = quantities.Where(x => ((quantities.IndexOf(x) % 2) == 0));

            // Of the even-positioned entries, only those whose LineNum equals lineNo are returned.
            var result = resultQuantities.Where(r => r.GetValue<int>("LineNum") == lineNo);

            return result.ToList();
        }

        /// <summary>
        /// Returns the even-positioned entries under "Serials" whose DistNumber matches
        /// batchOrSerial case-insensitively.
        /// </summary>
        public static List<SubBusinessItemContainer> GetPmSerials(BusinessItem businessItem, int lineNo, string batchOrSerial)
        {
            // This empty list is returned only when the "Serials" key is missing.
            var result = new List<SubBusinessItemContainer>();
            if (!businessItem.ChildrenDictionary.ContainsKey("Serials"))
                return result;

            var serials = businessItem.ChildrenDictionary["Serials"];
            var resultSerials = serials.Where(x => ((serials.IndexOf(x) % 2) == 0));

            return resultSerials.Where(z => ((string)z["DistNumber"]).Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// Same as GetPmSerials but over the "Batches" collection.
        /// </summary>
        public static List<SubBusinessItemContainer> GetPmBatches(BusinessItem businessItem, int lineNo, string batchOrSerial)
        {
            var result = new List<SubBusinessItemContainer>();
            if (!businessItem.ChildrenDictionary.ContainsKey("Batches"))
                return result;

            var batches = businessItem.ChildrenDictionary["Batches"];
            var resultBatches = batches.Where(x => ((batches.IndexOf(x) % 2) == 0));
            return resultBatches.Where(z => ((string)z["DistNumber"]).Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// Returns bins under "Bins" filtered by distribution number, or an empty list when the key
        /// is missing.
        /// </summary>
        public static List<SubBusinessItemContainer> GetPmBins(BusinessItem businessItem, int lineNo, int binAbs, string batchOrSerial)
        {
            var result = new List<SubBusinessItemContainer>();
            if (!businessItem.ChildrenDictionary.ContainsKey("Bins"))
                return result;
            var bins = businessItem.ChildrenDictionary["Bins"];

            // Because && binds before ||, any bin whose DistNumber matches case-insensitively
            // passes this filter, whatever its BinAbs value.
            var resultBins = bins.Where(bt =>
               bt.Properties.Exists((k) => k.Name.EqualsICIC("BinAbs")) &&
                ((bt["BinAbs"] == binAbs) && (bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase)))
                || bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase));

            // Narrows to an exact == string match: with batchOrSerial "AB", a bin holding "ab"
            // passes the filter above but is dropped here.
            result = resultBins.Where(r => r.GetValue<string>("DistNumber") == batchOrSerial).ToList();

            return result;
        }

        /// <summary>
        /// Overload without a bin number, also returning an empty list when "Bins" is missing.
        /// </summary>
        public static List<SubBusinessItemContainer> GetPmBins(BusinessItem businessItem, int lineNo, string batchOrSerial)
        {
            var result = new List<SubBusinessItemContainer>();
            if (!businessItem.ChildrenDictionary.ContainsKey("Bins"))
                return result;
            var bins = businessItem.ChildrenDictionary["Bins"];

            // A bin passes if it carries any BinAbs property or its DistNumber matches
            // case-insensitively.
            var resultBins = bins.Where(bt => bt.Properties.Exists((k) => k.Name.EqualsICIC("BinAbs")) || bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase));
            // The exact == comparison means the final list holds only bins whose DistNumber equals
            // batchOrSerial with the same case.
            result = resultBins.Where(r => r.GetValue<string>("DistNumber") == batchOrSerial).ToList();
            return result;
        }

        /// <summary>
        /// Returns every property of the item named RelQtty, SelectedQty, AbsEntry or ItemFromSU,
        /// matched case-insensitively. FindAll yields a new list, empty when none match.
        /// </summary>
        public static List<BusinessProperty> GetBusinessPropertyForLine(BusinessItem businessItem, int lineNo)
        {
            return businessItem.Properties.FindAll(k => k.Name.EqualsICIC("RelQtty")
                  || k.Name.EqualsICIC("SelectedQty")
                  || k.Name.EqualsICIC("AbsEntry")
                  || k.Name.EqualsICIC("ItemFromSU")
                  );
        }

        /// <summary>
        /// Converts a line quantity between units. uomFormula states the ratio, e.g. NumPerMsr 12,
        /// UomCode "BOX", EUom "PCS" gives "1 BOX = 12 PCS". The number is concatenated with
        /// current-culture formatting.
        /// </summary>
        public static double SetupQuantityFormula(SubBusinessItemContainer line, List<BusinessProperty> headers)
        {
            double numPerMsr = line.GetValue<double>("NumPerMsr");
            double qty;

            string uomFormula = "1" + " " + line.GetValue<string>("UomCode") + " = " + numPerMsr + " " + line.GetValue<string>("EUom");

            // The line must carry QuantityBaseUnits, even when the Quantity branch is taken below.
            if (!line.Properties.Exists(pr => pr.Name.Equals("QuantityBaseUnits", StringComparison.InvariantCultureIgnoreCase)))
                throw new ApplicationException("propertyNotFound");

            string resultFormula = "";

            // A QtyOrderedSUCUMFormula header selects QuantityBaseUnits with UomCode; otherwise
            // Quantity with EUom is used. With the header and QuantityBaseUnits 3, resultFormula
            // becomes "3 BOX".
            qty = headers.Find(k => k.Name.EqualsICIC("QtyOrderedSUCUMFormula")) != null ? line.GetValue<double>("QuantityBaseUnits") : line.GetValue<double>("Quantity");

            resultFormula = qty + " " + (headers.Find(k => k.Name.EqualsICIC("QtyOrderedSUCUMFormula")) != null ? line.GetValue<string>("UomCode") : line.GetValue<string>("EUom"));

            // A one-to-one unit (NumPerMsr 1 and identical codes) returns the quantity unchanged
            // without calling the parser.
            if (line.GetValue<double>("NumPerMsr") == 1 && line.GetValue<string>("EUom") == line.GetValue<string>("UomCode"))
            { return qty; }
            else
            {
                return Parser.CucumerUnits.Calculate(uomFormula, resultFormula);
            }
        }

        /// <summary>
        /// Overload that takes the quantity from the SU container's Quantity when the
        /// QtyOrderedSUCUMFormula header exists, and from the line's Quantity otherwise. The unit
        /// strings still come from the line.
        /// </summary>
        public static double SetupQuantityFormula(SubBusinessItemContainer SU, SubBusinessItemContainer line, List<BusinessProperty> headers)
        {
            double numPerMsr = line.GetValue<double>("NumPerMsr");
            double qty;

            string uomFormula = "1" + " " + line.GetValue<string>("UomCode") + " = " + numPerMsr + " " + line.GetValue<string>("EUom");

            // As in the other overload, a missing QuantityBaseUnits on the line throws.
            if (!line.Properties.Exists(pr => pr.Name.Equals("QuantityBaseUnits", StringComparison.InvariantCultureIgnoreCase)))
                throw new ApplicationException("propertyNotFound");

            string resultFormula = "";

            qty = headers.Find(k => k.Name.EqualsICIC("QtyOrderedSUCUMFormula")) != null ? SU.GetValue<double>("Quantity") : line.GetValue<double>("Quantity");

            resultFormula = qty + " " + (headers.Find(k => k.Name.EqualsICIC("QtyOrderedSUCUMFormula")) != null ? line.GetValue<string>("UomCode") : line.GetValue<string>("EUom"));

            // Same shortcut as the other overload: one-to-one units return qty directly.
            return (line.GetValue<double>("NumPerMsr") == 1 && line.GetValue<string>("EUom") == line.GetValue<string>("UomCode")) ? qty : Parser.CucumerUnits.Calculate(uomFormula, resultFormula);
        }

        /// <summary>
        /// Returns the first even-positioned serial whose AbsEntry, read as long, equals absEntry
        /// or whose DistNumber equals batchOrSerial exactly. Returns null when no entry matches or
        /// the key is missing.
        /// </summary>
        public static SubBusinessItemContainer GetPmSerial(BusinessItem businessItem, int lineNo, int absEntry, string batchOrSerial)
        {
            if (!businessItem.ChildrenDictionary.ContainsKey("Serials"))
                return null;
            var serials = businessItem.ChildrenDictionary["Serials"];
            var resultSerials = serials.Where(x => ((serials.IndexOf(x) % 2) == 0));
            // The as cast yields null for a non-string DistNumber, so such an entry can match only
            // on AbsEntry.
            var result = resultSerials.Where(r => r.GetValue<long>("AbsEntry") == absEntry || (r["DistNumber"] as string) == batchOrSerial);
            if (result.Count() == 0)
                return null;
            return result.ToList()[0];
        }

        /// <summary>
        /// Same lookup as GetPmSerial, applied to "Batches".
        /// </summary>
        public static SubBusinessItemContainer GetPmBatch(BusinessItem businessItem, int lineNo, int absEntry, string batchOrSerial)
        {
            if (!businessItem.ChildrenDictionary.ContainsKey("Batches"))
                return null;
            var batches = businessItem.ChildrenDictionary["Batches"];
            var resultBatches = batches.Where(x => ((batches.IndexOf(x) % 2) == 0));
            var result = resultBatches.Where(r => r.GetValue<long>("AbsEntry") == absEntry || (r["DistNumber"] as string) == batchOrSerial);
            if (result.Count() == 0)
                return null;
            return result.ToList()[0];
        }

        /// <summary>
        /// True when the given properties contain no BinAbs entry.
        /// </summary>
        private static bool UseDontUseSULine(List<BusinessProperty> headers)
        {
            return !headers.Exists(u => u.Name.EqualsICIC("BinAbs"));
        }

        /// <summary>
        /// True only when the property is named SelectedQty, case-insensitively.
        /// </summary>
        public static bool IsPropertyExisting(BusinessProperty prp, List<BusinessProperty> headers)
        {
            return prp.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True only when the property is named QuantityBaseUnits, case-insensitively.
        /// </summary>
        public static bool IsPropertyQtySU(BusinessProperty prp, BusinessItem businessItem)
        {
            return prp.Name.Equals("QuantityBaseUnits", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Reads the quantity of one sub-line of a document line. If no line has the given LineNum,
        /// Find returns null and the next step throws NullReferenceException.
        /// </summary>
        public static double GetLineQuantity(BusinessItem businessItem, int lineNum, int absEntry, string batchOrSerial, int binAbs)
        {
            var result = 0.0;
            var line = businessItem.ChildrenDictionary["Lines"].Find(p => p.GetValue<int>("LineNum") == lineNum);

            // A line without a BinAbs property reads Quantity from the sub-line; a line with one
            // reads QuantityBaseUnits.
            var dontUseSULine = UseDontUseSULine(line.Properties);

            // As in GetPmBins, && binds before ||, so a sub-line with a case-insensitively
            // matching DistNumber always satisfies this test. If none matches,
            // InvalidDataException is thrown.
            if (!line.SubLines.Exists(bt =>
                    bt.Properties.Exists(k => k.Name.EqualsICIC("BinAbs")) &&
                    (bt["BinAbs"] == binAbs) &&
                    (bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase))
                    || bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase)))
                throw new InvalidDataException("propertyNotFound");
            else
            {
                // Takes the first sub-line satisfying the same predicate; the check above
                // guarantees it is not null.
                var sl = line.SubLines.Find(bt =>
                bt.Properties.Exists(k => k.Name.EqualsICIC("BinAbs")) &&
                    (bt["BinAbs"] == binAbs) &&
                    (bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase))
                    || bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase));

                if (dontUseSULine)
                {
                    result = sl.GetValue<double>("Quantity");
                }
                else
                {
                    result = sl.GetValue<double>("QuantityBaseUnits");
                }
            }
            return result;
        }
    }
}
