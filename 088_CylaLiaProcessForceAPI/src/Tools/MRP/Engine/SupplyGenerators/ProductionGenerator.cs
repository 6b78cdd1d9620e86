/*
 * Builds draft manufacturing-order recommendations for MRP demand of make items. LoadDefinitions
 * gets the item-to-BOM map from the loader registered as "ProductionData". It indexes BOMs by the
 * coproduct and scrap items they list, registers every BOM in the data provider's reference
 * dictionary, then loads additional item data. CreateMor picks a BOM code for each prepared
 * argument and clones a draft order from an XML template cached per BOM code. It copies only the
 * project, classification and OCR values that all linked demands agree on, and builds a plain
 * one-line document when no BOM fits. LoadDefinitions must run before recommendations are created,
 * because every lookup reads the maps it fills.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using StructureMap;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ItemRev = CylaLia.ProcessForce.API.Tools.MRP.Data.ItemRev;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    /// <summary>
    /// Supply generator for manufacturing orders: it decides whether a demand or aggregation
    /// qualifies and turns each prepared argument into a draft order whose header line becomes the
    /// supply.
    /// </summary>
    public class ProductionGenerator : RecomenationGenerator<ProductionRecomendationArg>
    {
        /// <summary>
        /// Set in the constructor and replaced by the manager's configuration in LoadDefinitions;
        /// the CanGenerate checks and the revision rule in BOM selection read this value, not the
        /// scenario passed to them.
        /// </summary>
        private IScenario Scenario { get; set; }

        /// <summary>
        /// Maps an item and revision to the BOM that produces it directly; direct matches here
        /// always take precedence over coproduct or scrap matches.
        /// </summary>
        internal Dictionary<ItemRev, IBillOfMaterial> dictionary { get; set; }

        /// <summary>
        /// Maps a coproduct or scrap item and revision to the distinct BOMs that list it in a
        /// filled row; used when an item has no BOM of its own.
        /// </summary>
        internal Dictionary<ItemRev, List<IBillOfMaterial>> Coproducts { get; set; }
        internal Dictionary<ItemRev, List<IBillOfMaterial>> Scraps { get; set; }
        /// <summary>
        /// Keyed by BOM code and owned by the data loading provider; TryAdd never overwrites, so
        /// the first BOM registered under a code is kept.
        /// </summary>
        internal ConcurrentDictionary<string, IBillOfMaterial> ReferenceDictionary => DataLoadingProvider.ReferenceDictionary;
        internal readonly ManufacturingOrderProductionDataLoadingProvider DataLoadingProvider;

        /// <summary>
        /// Caches the serialized order for each BOM code, so later orders for the same BOM are
        /// loaded from XML instead of being rebuilt from the BOM.
        /// </summary>
        internal ConcurrentDictionary<string, XDocument> ManufacturingOrdersXMLs { get; set; }

        public ProductionGenerator(IContainer container, IScenario scenario)
            : base(container)
        {
            _container = container;
            Scenario = scenario;
            // One provider is shared by every order this generator creates, so they all see the
            // BOMs registered in its reference dictionary.
            DataLoadingProvider = new ManufacturingOrderProductionDataLoadingProvider(Scenario.Token);
            ManufacturingOrdersXMLs = new ConcurrentDictionary<string, XDocument>();
            dictionary = new Dictionary<ItemRev, IBillOfMaterial>();
            Coproducts = new Dictionary<ItemRev, List<IBillOfMaterial>>();
            Scraps = new Dictionary<ItemRev, List<IBillOfMaterial>>();
        }


        public override void LoadDefinitions(MRPManager manager)
        {
            try
            {
                Scenario = manager.Configuration;
                // Replaces the whole item-to-BOM map for the current configuration; everything
                // below is derived from it.
                dictionary = (manager.Container.GetInstance<IBaseLoader>("ProductionData") as ITypedBaseLoader<Dictionary<ItemRev, IBillOfMaterial>>).Load(Scenario);

                // Recreated on every load so the Add calls below start from empty maps; GroupBy
                // keys are unique, so Add never meets a duplicate key.
                Coproducts = new Dictionary<ItemRev, List<IBillOfMaterial>>();
                Scraps = new Dictionary<ItemRev, List<IBillOfMaterial>>();

                var boms = dictionary.Values;
                // Only filled coproduct rows count. For example, if BOMs A and B both list
                // coproduct X revision 01, the entry for X/01 becomes [A, B]; Distinct keeps A
                // once even if A lists X twice.
                foreach (var group in boms.SelectMany(p => p.CoProducts.Where(k => (k as ChildBeans).IsRowFilled())).GroupBy(p => new ItemRev(p.U_ItemCode, p.U_Revision)))
                {
                    var list = group.Select(p => (p as BillOfMaterialCoProducts).Parent as IBillOfMaterial).Distinct().ToList();
                    Coproducts.Add(group.Key, list);
                }
                foreach (var group in boms.SelectMany(p => p.Scraps.Where(k => (k as ChildBeans).IsRowFilled())).GroupBy(p => new ItemRev(p.U_ItemCode, p.U_Revision)))
                {
                    var list = group.Select(p => (p as BillOfMaterialScraps).Parent as IBillOfMaterial).Distinct().ToList();
                    Scraps.Add(group.Key, list);
                }
                // Main BOMs are registered before coproduct and scrap parents, so for a shared
                // code the main-map object wins.
                foreach (var item in dictionary.Values)
                    ReferenceDictionary.TryAdd(item.Code, item);
                foreach (var item in Coproducts.Values.SelectMany(p => p))
                    ReferenceDictionary.TryAdd(item.Code, item);
                foreach (var item in Scraps.Values.SelectMany(p => p))
                    ReferenceDictionary.TryAdd(item.Code, item);
                // Runs only after all BOMs have been registered in the reference dictionary.
                DataLoadingProvider.LoadAdditionalItemsData();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Both parameters are ignored; the answer depends only on the stored scenario's
        /// manufacturing-order recommendation flag.
        /// </summary>
        public override bool CanGenerateSupply(ItemManager pathItem, IScenario scenario)
        {
            if (Scenario.U_RcmMOR == YesNoType.No)
                return false;
            return true;

        }
        public override bool CanGenerateSupply(System.Collections.Generic.LinkedListNode<IMRPEntity> entity, IScenario configuration)
        {
            // Only unprocessed outgoing demands qualify. Stock demands must have no mirror entity,
            // and reservation (mirror) demands must have one.
            return !entity.Value.Processed && entity.Value.Direction == Direction.Out &&
                (entity.Value.SupplyType == SupplyType.Stock && entity.Value.MirrorEntity == null ? true :
                entity.Value.SupplyType == SupplyType.Reservation ? entity.Value.MirrorEntity != null : false);
        }
        /// <summary>
        /// The two Any checks are independent: a list with one positive-supply buy item and one
        /// zero-supply make item still returns true when the flag is Yes.
        /// </summary>
        public override bool CanGenerateRecomendations(List<SupplyAggregation> data)
        {
            if ((!data.Any(p => p.AggrSupply > 0)))
                return false;
            if (Scenario.U_RcmMOR == YesNoType.Yes && data.Any(p => p.Path.Item.Type == MRPType.Make))
                return true;

            return false;
        }

        /// <summary>
        /// A direct BOM wins and leaves the ref value untouched. Otherwise every coproduct and
        /// scrap parent is scored, and the ref value ends as the best yield, or stays at the
        /// caller's starting value if nothing beats it.
        /// </summary>
        public string GetBOmCode(string itemCode, string revision, ref decimal resultForScrapAndCoproduct)
        {
            ItemRev item = new ItemRev(itemCode, revision);
            if (dictionary.ContainsKey(item))
                return dictionary[item].Code;
            else
            {
                var bomCode = string.Empty;
                // A BOM that lists several coproducts appears here more than once; the strict
                // comparison below makes the repeats harmless.
                var boms = new List<IBillOfMaterial>(Coproducts.SelectMany(p => p.Value));
                boms.AddRange(Scraps.SelectMany(p => p.Value));
                bomCode = GetBestBOMCodeFroScrapsAndCoproducts(boms, item, ref resultForScrapAndCoproduct);
                return bomCode;
            }
        }
        /// <summary>
        /// Scores each BOM as the summed U_Result of its coproduct and scrap rows for the item,
        /// matching revision only when U_IncludeRevision is Yes. Strict greater-than keeps the
        /// earlier BOM on ties: starting at 0, scores A=2, B=5, C=5 return B with 5. If nothing
        /// scores above the start, the result is an empty string.
        /// </summary>
        private string GetBestBOMCodeFroScrapsAndCoproducts(IEnumerable<IBillOfMaterial> BOMs, ItemRev itemRev, ref decimal resultForScrapAndCoproduct)
        {
            string bestBOMCode = string.Empty;
            foreach (var BOM in BOMs)
            {
                decimal resultForBOM = 0.0M;
                if (Scenario.U_IncludeRevision == YesNoType.Yes)
                {
                    resultForBOM = (decimal)BOM.CoProducts.Where(c => c.U_ItemCode == itemRev.ItemCode && c.U_Revision == itemRev.Revision).Sum(p => p.U_Result) +
                                          (decimal)BOM.Scraps.Where(c => c.U_ItemCode == itemRev.ItemCode && c.U_Revision == itemRev.Revision).Sum(p => p.U_Result);
                }
                else
                {
                    resultForBOM = (decimal)BOM.CoProducts.Where(c => c.U_ItemCode == itemRev.ItemCode).Sum(p => p.U_Result) +
                                         (decimal)BOM.Scraps.Where(c => c.U_ItemCode == itemRev.ItemCode).Sum(p => p.U_Result);
                }

                if (resultForBOM > resultForScrapAndCoproduct)
                {
                    resultForScrapAndCoproduct = resultForBOM;
                    bestBOMCode = BOM.Code;
                }
            }
            return bestBOMCode;
        }
        /// <summary>
        /// Returns the item and revision that the chosen BOM is keyed under, or that it produces;
        /// for a coproduct match this is the BOM's main item, not the requested one. Returns null
        /// when no BOM is found.
        /// </summary>
        public ItemRev GetBOMItem(string itemCode, string revision)
        {
            decimal resultForScrapAndCoproduct = 0.0M;
            var bomCode = GetBOmCode(itemCode, revision, ref resultForScrapAndCoproduct);

            if (string.IsNullOrEmpty(bomCode))
                return null;
            // The code is searched by value because it came from either map; a direct match
            // returns the key it was found under.
            if (dictionary.Any(p => p.Value.Code == bomCode))
            {
                var kv = dictionary.First(p => p.Value.Code == bomCode);
                return new ItemRev(kv.Key.ItemCode, kv.Key.Revision);
            }
            else
            {
                var boms = new List<IBillOfMaterial>(Coproducts.SelectMany(p => p.Value));
                boms.AddRange(Scraps.SelectMany(p => p.Value));
                if (boms.Any(p => p.Code == bomCode))
                {
                    var itm = boms.First(p => p.Code == bomCode);
                    return new ItemRev(itm.U_ItemCode, itm.U_Revision);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Picks the item's own BOM, or else the first BOM listing it as a coproduct; scraps are
        /// not consulted, and the indexer throws KeyNotFoundException when the item is in neither
        /// map. Only the BOM code and provider are set on the order.
        /// </summary>
        private IDoc CreateProductionRecomendation(ItemManager itemManager, IMRPEntity demand, IScenario configuration, decimal qtyToOrder, string cardCode)
        {
            IPathItem pathItem = demand.Owner;
            ItemRev itemRev = new ItemRev(pathItem.ItemCode, pathItem.Revision);

            var bomCode = string.Empty;
            if (dictionary.ContainsKey(itemRev))
            {
                bomCode = dictionary[itemRev].Code;
            }
            else
            {
                var coproductBom = Coproducts[itemRev];
                bomCode = coproductBom.First().Code;
            }
            ManufacturingOrder docfrombom = UdoFactoryClass.CreateDocument(configuration.Token, ObjectTypes.ManufacturingOrder);
            docfrombom.DataProvider = DataLoadingProvider;
            docfrombom.U_BOMCode = bomCode;
            return docfrombom;
        }

        /// <summary>
        /// Each prepared argument gets its own document, and the line returned through the out
        /// parameter is stored as its supply line.
        /// </summary>
        protected override void CreateRecomendations(RecomendationWorkingData<ProductionRecomendationArg> prepared)
        {

            prepared.PreparedDecomendationData.ForEach(item =>
            {
                IDocLine supplyLine;
                item.FinalRecomendation = CreateMor(item, out supplyLine);
                item.SupplyLine = supplyLine;
            });
        }
        private IDoc CreateMor(ProductionRecomendationArg inData, out IDocLine supplyLine)
        {
            // Receives the winning coproduct or scrap yield; it stays 0 when the item has its own
            // BOM.
            decimal resultForScrapAndCoproducts = 0.0M;
            ManufacturingOrder Doc = null;
            var bomCode = GetBOmCode(inData.ItemCode, inData.Revision, ref resultForScrapAndCoproducts);
            #region Origin
            string oProject = string.Empty;
            string oClassification = string.Empty;
            string o0 = string.Empty, o1 = string.Empty, o2 = string.Empty, o3 = string.Empty, o4 = string.Empty;

            string project = string.Empty;
            string classification = string.Empty;
            string r0 = string.Empty, r1 = string.Empty, r2 = string.Empty, r3 = string.Empty, r4 = string.Empty;

            // Each dimension is copied only when all linked demands share one ToSave value; with
            // demands saving projects P1 and P2, both project and oProject stay empty. The
            // original-side value is taken from the first link.
            if (inData.Links != null && inData.Links.Any())
            {
                if (inData.Links.GroupBy(p => p.Demand.ProjectToSave).Count() == 1)
                {
                    oProject = inData.Links.First().Demand.Project;
                    project = inData.Links.First().Demand.ProjectToSave;
                }
                if (inData.Links.GroupBy(p => p.Demand.ClassificationToSave).Count() == 1)
                {
                    oClassification = inData.Links.First().Demand.Classification;
                    classification = inData.Links.First().Demand.ClassificationToSave;
                }

                if (inData.Links.GroupBy(p => p.Demand.U_OcrCodeToSave).Count() == 1)
                {
                    o0 = inData.Links.First().Demand.OcrCode; r0 = inData.Links.First().Demand.U_OcrCodeToSave;
                }
                if (inData.Links.GroupBy(p => p.Demand.U_OcrCode2ToSave).Count() == 1)
                {
                    o1 = inData.Links.First().Demand.OcrCode2; r1 = inData.Links.First().Demand.U_OcrCode2ToSave;
                }
                if (inData.Links.GroupBy(p => p.Demand.U_OcrCode3ToSave).Count() == 1)
                {
                    o2 = inData.Links.First().Demand.OcrCode3; r2 = inData.Links.First().Demand.U_OcrCode3ToSave;
                }
                if (inData.Links.GroupBy(p => p.Demand.U_OcrCode4ToSave).Count() == 1)
                {
                    o3 = inData.Links.First().Demand.OcrCode4; r3 = inData.Links.First().Demand.U_OcrCode4ToSave;
                }
                if (inData.Links.GroupBy(p => p.Demand.U_OcrCode5ToSave).Count() == 1)
                {
                    o4 = inData.Links.First().Demand.OcrCode5; r4 = inData.Links.First().Demand.U_OcrCode5ToSave;
                }
            }
            #endregion

            if (!string.IsNullOrEmpty(bomCode))
            {
                XDocument gmorData = null;
                // Cache hit: the order is rebuilt from the stored XML, and DocEntry and DocNum are
                // reset to 0 so the copy does not carry the template's identifiers.
                if (ManufacturingOrdersXMLs.TryGetValue(bomCode, out gmorData))
                {
                    ManufacturingOrder newDoc = UdoFactoryClass.CreateDocument(Scenario.Token, ObjectTypes.ManufacturingOrder);
                    newDoc.LodFormXmlDocument(gmorData, true, true);
                    newDoc.FieldDictionary.SetValueWithoutHandling("DocEntry", 0);
                    newDoc.FieldDictionary.SetValueWithoutHandling("DocNum", 0);
                    Doc = newDoc;
                }
                else
                {
                    // Cache miss: the order is built from the BOM code through the shared
                    // provider, and its XML is stored for the next order with the same BOM.
                    ManufacturingOrder newDoc = UdoFactoryClass.CreateDocument(Scenario.Token, ObjectTypes.ManufacturingOrder);
                    newDoc.DataProvider = DataLoadingProvider;
                    newDoc.U_BOMCode = bomCode;
                    var data = XDocument.Parse(newDoc.GetAsXML(true));
                    ManufacturingOrdersXMLs.TryAdd(bomCode, data);
                    Doc = newDoc;
                }
                // Every recommendation is a draft that loads only the properties MRP needs.
                Doc.IsLoadOnlyNeededForMRPProperites = true;
                Doc.Draft = true;

                // The warehouse is overwritten only in run-by-warehouse mode; otherwise the
                // template's warehouse stays.
                if (Scenario.U_MRPMode == MRPMode.RunByWarehouse)
                    (Doc as ManufacturingOrder).U_Warehouse = inData.WhsCode;
                Doc.Source = Data.Source.MRP;
                // A fresh GUID key is issued for each recommendation, including clones of the same
                // template.
                Doc.Key = Guid.NewGuid().ToString();

                // The release date comes from the start date; the required and end dates come from
                // the due date.
                Doc.ReleaseDate = inData.StartDate;


                (Doc as ManufacturingOrder).U_RecommendationStartDate = inData.StartDate;
                (Doc as ManufacturingOrder).U_RequiredDate = inData.DueDate;
                (Doc as ManufacturingOrder).U_RecommendationEndDate = inData.DueDate;
                (Doc as ManufacturingOrder).U_Project = project;
                (Doc as ManufacturingOrder).U_Classification = classification;
                (Doc as ManufacturingOrder).U_OcrCode = r0;
                (Doc as ManufacturingOrder).U_OcrCode2 = r1;
                (Doc as ManufacturingOrder).U_OcrCode3 = r2;
                (Doc as ManufacturingOrder).U_OcrCode4 = r3;
                (Doc as ManufacturingOrder).U_OcrCode5 = r4;

                // A matching item takes the demanded quantity as is. Otherwise the order is for
                // another item and is scaled by demand over yield: template quantity 10, yield 5,
                // demand 20 gives 10 × 20 / 5 = 40.
                if ((Doc as ManufacturingOrder).U_ItemCode == inData.ItemCode)
                {
                    (Doc as ManufacturingOrder).U_Quantity = (double)inData.Quantity;
                }
                else
                    (Doc as ManufacturingOrder).U_Quantity = (double)((decimal)(Doc as ManufacturingOrder).U_Quantity * inData.Quantity / resultForScrapAndCoproducts);

                // Component lines fall due at the release date, while the coproduct and scrap
                // loops below use the required date; each line gets both the original and the
                // to-save dimension values.
                foreach (IDocLine line in Doc.Items)
                {
                    line.DueDate = Doc.ReleaseDate;
                    line.Classification = oClassification;
                    line.Project = oProject;
                    line.OcrCode = o0;
                    line.OcrCode2 = o1;
                    line.OcrCode3 = o2;
                    line.OcrCode4 = o3;
                    line.OcrCode5 = o4;
                    line.ProjectToSave = project;
                    line.U_OcrCodeToSave = r0;
                    line.U_OcrCode2ToSave = r1;
                    line.U_OcrCode3ToSave = r2;
                    line.U_OcrCode4ToSave = r3;
                    line.U_OcrCode5ToSave = r4;
                }
                foreach (IDocLine line in Doc.Coproducts)
                {
                    line.DueDate = (Doc as ManufacturingOrder).U_RequiredDate;
                    line.Classification = oClassification;
                    line.Project = oProject;
                    line.OcrCode = o0;
                    line.OcrCode2 = o1;
                    line.OcrCode3 = o2;
                    line.OcrCode4 = o3;
                    line.OcrCode5 = o4;
                    line.ProjectToSave = project;
                    line.U_OcrCodeToSave = r0;
                    line.U_OcrCode2ToSave = r1;
                    line.U_OcrCode3ToSave = r2;
                    line.U_OcrCode4ToSave = r3;
                    line.U_OcrCode5ToSave = r4;
                }
                foreach (IDocLine line in Doc.Scraps)
                {
                    line.DueDate = (Doc as ManufacturingOrder).U_RequiredDate;
                    line.Classification = oClassification;
                    line.Project = oProject;
                    line.OcrCode = o0;
                    line.OcrCode2 = o1;
                    line.OcrCode3 = o2;
                    line.OcrCode4 = o3;
                    line.OcrCode5 = o4;
                    line.ProjectToSave = project;
                    line.U_OcrCodeToSave = r0;
                    line.U_OcrCode2ToSave = r1;
                    line.U_OcrCode3ToSave = r2;
                    line.U_OcrCode4ToSave = r3;
                    line.U_OcrCode5ToSave = r4;
                }

                // Runs after quantity and line values are set, so the formulas are recomputed with
                // the final figures.
                if (Doc.RecalcRequired())
                {
                    Doc.RecalcFormulasNew();
                }

                // The header line is what this method returns as the supply line, carrying the
                // demand links and the creating argument.
                Doc.HeaderLine.Links = inData.Links;
                Doc.HeaderLine.CreationArguments = inData;
                Doc.HeaderLine.Project = oProject;
                Doc.HeaderLine.Classification = oClassification;
                Doc.HeaderLine.OcrCode = o0;
                Doc.HeaderLine.OcrCode2 = o1;
                Doc.HeaderLine.OcrCode3 = o2;
                Doc.HeaderLine.OcrCode4 = o3;
                Doc.HeaderLine.OcrCode5 = o4;
                supplyLine = Doc.HeaderLine;
                return Doc;
            }
            else
            {
                // Without a BOM, a plain draft of type "CT_PF_ManufacOrd" is built with one
                // incoming line for the full demanded quantity, with no scaling.
                var doc = new BaseDocument();
                doc.DocType = "CT_PF_ManufacOrd";
                doc.Draft = true;
                doc.Source = Data.Source.MRP;
                doc.Key = Guid.NewGuid().ToString();
                doc.ReleaseDate = inData.StartDate;
                doc.Lines.Add(new BaseDocumentLine()
                {
                    Header = doc,
                    ItemCode = inData.ItemCode,
                    DocumentQuantity = inData.Quantity,
                    Revision = inData.Revision,
                    WhsCode = inData.WhsCode,
                    Direction = Direction.In,
                    DueDate = inData.DueDate,
                    Project = oProject,
                    Classification = oClassification,
                    OcrCode = o0,
                    OcrCode2 = o1,
                    OcrCode3 = o2,
                    OcrCode4 = o3,
                    OcrCode5 = o4,
                    ProjectToSave = project,
                    ClassificationToSave = classification,
                    U_OcrCodeToSave = r0,
                    U_OcrCode2ToSave = r1,
                    U_OcrCode3ToSave = r2,
                    U_OcrCode4ToSave = r3,
                    U_OcrCode5ToSave = r4,
                    Links = inData.Links,
                    CreationArguments = inData
                });
                // The single line just added is returned as the supply.
                supplyLine = doc.Lines.Last();
                return doc;
            }
        }
    }
}
