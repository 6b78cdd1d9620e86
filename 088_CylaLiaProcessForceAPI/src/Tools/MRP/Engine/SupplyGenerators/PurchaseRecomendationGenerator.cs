/*
 * Builds draft purchase documents from prepared purchase arguments for the MRP engine. The
 * can-generate checks decide when this generator applies: for recommendations, when some supply
 * aggregation is positive and some path item is of type Buy; for supply, when the item's default
 * type is Buy or the entity passes the mirror test. CreateRecomendations then makes one document
 * with one incoming line per argument. It carries over project, classification and OcrCode values
 * only where all linked demands agree, and it writes the document and line back onto the argument.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class PurchaseRecomendationGenerator : RecomenationGenerator<PurchaseRecomendationArg>
    {
        private IScenario _Scenario { get; set; }

        public PurchaseRecomendationGenerator(IContainer container, IScenario scenario)

            : base(container)
        {
            _Scenario = scenario;
        }

        public override bool CanGenerateRecomendations(List<SupplyAggregation> inputData)
        {
            // The two Any checks are separate, so one aggregation can supply the positive quantity
            // and another the Buy item. An empty list gives false.
            return inputData.Any(p => p.AggrSupply > decimal.Zero) && inputData.Any(p => p.Path.Item.Type == Enumerators.MRPType.Buy);
        }

        public override bool CanGenerateSupply(ItemManager pathItem, IScenario scenario)
        {
            // Only the default item's MRP type decides; the scenario argument is not read.
            return pathItem.DefaultItem.Type == Enumerators.MRPType.Buy;
        }

        public override bool CanGenerateSupply(LinkedListNode<Obj.IMRPEntity> entity, IScenario configuration)
        {
            // Accepts an unprocessed outgoing entity that is either stock with no mirror or
            // non-stock with a mirror. For example, a stock entity that already has a mirror is
            // rejected.
            return !entity.Value.Processed && entity.Value.Direction == Data.Direction.Out && ((entity.Value.SupplyType == SupplyType.Stock && entity.Value.MirrorEntity == null) || ((entity.Value.SupplyType != SupplyType.Stock) && entity.Value.MirrorEntity != null));
        }

        public override void LoadDefinitions(MRPManager manager)
        {
        }

        protected override void CreateRecomendations(RecomendationWorkingData<PurchaseRecomendationArg> prepared)
        {
            prepared.PreparedDecomendationData.ForEach(inRecParam =>
            {
                // Every value starts empty and stays empty when there are no links or the linked
                // demands disagree.
                string project = string.Empty;
                string classification = string.Empty;
                string u_ocrcode = string.Empty;
                string u_ocrcode2 = string.Empty;
                string u_ocrcode3 = string.Empty;
                string u_ocrcode4 = string.Empty;
                string u_ocrcode5 = string.Empty;
                string project_to_save = string.Empty;
                string classification_to_save = string.Empty;
                string u_ocrcode_to_save = string.Empty;
                string u_ocrcode2_to_save = string.Empty;
                string u_ocrcode3_to_save = string.Empty;
                string u_ocrcode4_to_save = string.Empty;
                string u_ocrcode5_to_save = string.Empty;
                if (inRecParam.Links != null && inRecParam.Links.Any())
                {
                    // One group means every linked demand has the same ProjectToSave. For example,
                    // links with "A" and "A" copy both values from the first link, while "A" and
                    // "B" give two groups and leave both empty. The displayed Project also comes
                    // from the first link, even if other links hold a different Project.
                    if (inRecParam.Links.GroupBy(p => p.Demand.ProjectToSave).Count() == 1)
                    {
                        project = inRecParam.Links.First().Demand.Project;
                        project_to_save = inRecParam.Links.First().Demand.ProjectToSave;
                    }

                    // Same agreement rule as for the project, keyed on ClassificationToSave.
                    if (inRecParam.Links.GroupBy(p => p.Demand.ClassificationToSave).Count() == 1)
                    {
                        classification = inRecParam.Links.First().Demand.Classification;
                        classification_to_save = inRecParam.Links.First().Demand.ClassificationToSave;
                    }

                    // The OcrCode checks group on each U_OcrCode…ToSave key but copy the display
                    // value from the matching OcrCode property of the first demand. The same
                    // pattern repeats for codes two through five.
                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCodeToSave).Count() == 1)
                    {
                        u_ocrcode = inRecParam.Links.First().Demand.OcrCode;
                        u_ocrcode_to_save = inRecParam.Links.First().Demand.U_OcrCodeToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode2ToSave).Count() == 1)
                    {
                        u_ocrcode2 = inRecParam.Links.First().Demand.OcrCode2;
                        u_ocrcode2_to_save = inRecParam.Links.First().Demand.U_OcrCode2ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode3ToSave).Count() == 1)
                    {
                        u_ocrcode3 = inRecParam.Links.First().Demand.OcrCode3;
                        u_ocrcode3_to_save = inRecParam.Links.First().Demand.U_OcrCode3ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode4ToSave).Count() == 1)
                    {
                        u_ocrcode4 = inRecParam.Links.First().Demand.OcrCode4;
                        u_ocrcode4_to_save = inRecParam.Links.First().Demand.U_OcrCode4ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode5ToSave).Count() == 1)
                    {
                        u_ocrcode5 = inRecParam.Links.First().Demand.OcrCode5;
                        u_ocrcode5_to_save = inRecParam.Links.First().Demand.U_OcrCode5ToSave;
                    }
                }
                // Each argument gets its own draft document with source MRP and a new GUID key, so
                // no two documents share a key. The release date is taken from the argument's
                // start date.
                BaseDocument doc = new BaseDocument();
                doc.CardCode = inRecParam.CardCode;
                doc.DocType = inRecParam.RecomendationType;
                doc.Draft = true;
                doc.Source = Data.Source.MRP;
                doc.Key = Guid.NewGuid().ToString();
                doc.ReleaseDate = inRecParam.StartDate;
                // Direction In marks the line as incoming supply. DueDate and DemandDate both take
                // the argument's due date, and Links and CreationArguments tie the line back to
                // its demands and argument.
                BaseDocumentLine line = new BaseDocumentLine { Header = doc, ItemCode = inRecParam.ItemCode, DocumentQuantity = inRecParam.Quantity, Revision = inRecParam.Revision, WhsCode = inRecParam.WhsCode, Project = project, Classification = classification, 
                    OcrCode = u_ocrcode, OcrCode2 = u_ocrcode2, OcrCode3 = u_ocrcode3, OcrCode4 = u_ocrcode4, OcrCode5 = u_ocrcode5,
                                                                    ProjectToSave = project_to_save, ClassificationToSave = classification_to_save, U_OcrCodeToSave = u_ocrcode_to_save, U_OcrCode2ToSave = u_ocrcode2_to_save, U_OcrCode3ToSave = u_ocrcode3_to_save, U_OcrCode4ToSave = u_ocrcode4_to_save, U_OcrCode5ToSave = u_ocrcode5_to_save,
                                                                    Direction = Data.Direction.In, DueDate = inRecParam.DueDate, DemandDate = inRecParam.DueDate, Links = inRecParam.Links, CreationArguments = inRecParam };
                doc.Lines.Add(line);
                // The document and line are stored on the argument, so later steps read the result
                // through the prepared data rather than a return value.
                inRecParam.FinalRecomendation = doc;
                inRecParam.SupplyLine = line;
            });
        }
    }
}
