/*
 * Holds one routing operation and its resources. Each operation gets a new Guid when built, and
 * resources attach to it by matching their ParentGuid. ResultQuantity picks one of four stored
 * quantities, chosen by a two-letter line code. The dynamic cost methods pass the batch, yield and
 * parent quantity, plus the operation itself, down to every resource and add up what comes back.
 * The static methods do the same with no arguments.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// Routing operation of a costed bill of materials with its resources. Its costs are the sums
    /// of its resources' costs.
    /// </summary>
    internal class Operation
    {
        public string Guid { get; set; }
        /// <summary>
        /// The extractor's AddOperation compares this with each routing's Guid, searching nested
        /// sub-assemblies, to pick the routing that receives this operation.
        /// </summary>
        public string ParentGuid { get; set; }
        public string OperationCode { get; set; }
        public string OperationName { get; set; }
        public string Sequence { get; set; }
        public string LineNo { get; set; }
        /// <summary>
        /// In the shown resource cost methods, true leaves the batch size as it is. When false, a
        /// yield of 80 turns a batch of 100 into 125.
        /// </summary>
        public bool IgnoreYield { get; set; }
        /// <summary>
        /// When true, the shown resource cost methods use ResultQuantity in place of the resource's
        /// own times, but only for rate types that are not fixed.
        /// </summary>
        public bool UseInTimeCalculation { get; set; }
        /// <summary>
        /// This is a string code such as "IT" or "CP", not the ItemType enum. For example, "CP"
        /// makes ResultQuantity return CoproductResultQuantity.
        /// </summary>
        public string ItemType { get; set; }
        public string ItemCode { get; set; }
        public double ItemResultQuantity { get; set; }
        public double CoproductResultQuantity { get; set; }
        public double ScrapResultQuantity { get; set; }
        public double PhantomResultQuantity { get; set; }
        public bool IsCollapsed { get; set; }
        public bool IsHidden { get; set; }
        /// <summary>
        /// This list starts empty and is filled by the extractor's AddResource. An operation with
        /// no resources costs 0 by every method below.
        /// </summary>
        public List<Resource> Resources { get; set; }

        /// <summary>
        /// The result quantity of the line kind named by ItemType (IT, CP, SC, PH); any other code
        /// gives 0.
        /// </summary>
        public double ResultQuantity
        {
            get
            {
                switch (ItemType)
                {
                    case "IT":
                        return ItemResultQuantity;
                    case "CP":
                        return CoproductResultQuantity;
                    case "SC":
                        return ScrapResultQuantity;
                    case "PH":
                        return PhantomResultQuantity;
                    default:
                        return 0;
                }
            }
        }

        public Operation(string parentGuid, string operationCode, bool ignoreYield, string sequence, bool useInTimeCalculation,
            string itemType, string itemCode, double itemResultQuantity, double coproductResultQuantity, double scrapResultQuantity, double phantomResultQuantity)
        {
            // Each instance gets a new identifier. Its resources refer to it through their ParentGuid.
            Guid = System.Guid.NewGuid().ToString();
            ParentGuid = parentGuid;
            OperationCode = operationCode;
            // The constructor does not take OperationName or LineNo, so both start as empty
            // strings.
            OperationName = "";
            Sequence = sequence;
            LineNo = "";
            IgnoreYield = ignoreYield;
            UseInTimeCalculation = useInTimeCalculation;
            ItemType = itemType;
            ItemCode = itemCode;
            ItemResultQuantity = itemResultQuantity;
            CoproductResultQuantity = coproductResultQuantity;
            ScrapResultQuantity = scrapResultQuantity;
            PhantomResultQuantity = phantomResultQuantity;
            IsCollapsed = false;
            IsHidden = false;
            Resources = new List<Resource>();
        }

        /// <summary>
        /// Passes this operation to each resource, so resource costs can read its IgnoreYield,
        /// UseInTimeCalculation and ResultQuantity.
        /// </summary>
        public double GetAtlResourceCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetAtlResourceCosts(batchSize, this, yield, parentQty, isDynamic);
            }
            return result;
        }

        public double GetAtlFixedOverHeadCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetAtlFixedOverHeadCosts(batchSize, this, yield, parentQty, isDynamic);
            }
            return result;
        }

        public double GetAtlVariableOverHeadCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetAtlVariableOverHeadCosts(batchSize, this, yield, parentQty, isDynamic);
            }
            return result;
        }

        /// <summary>
        /// The static variants take no batch, yield or quantity. They add only what each resource
        /// returns from its own static method.
        /// </summary>
        public double GetStaticAtlResourceCosts()
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetStaticAtlResourceCosts();
            }
            return result;
        }

        public double GetStaticAtlFixedOverHeadCosts()
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetStaticAtlFixedOverHeadCosts();
            }
            return result;
        }

        public double GetStaticAtlVariableOverHeadCosts()
        {
            double result = 0;
            foreach (var resource in Resources)
            {
                result += resource.GetStaticAtlVariableOverHeadCosts();
            }
            return result;
        }
    }
}
