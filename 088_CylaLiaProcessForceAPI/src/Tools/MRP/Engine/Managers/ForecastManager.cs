/*
 * Consumes forecast quantities against outgoing demand lines and builds a summary for each
 * forecast document that was touched. Run goes through each demand line flagged to consume
 * forecast and keeps its remaining quantity in a dictionary. It searches forecast lines of the
 * same item inside a date window, first in the configured direction and then, if demand is left,
 * in the opposite one. The private ConsumeForecast deducts quantities and records every slice in
 * consumedForecastDocs. Afterwards each touched document gets its untouched lines added, and a
 * ForecastDoc with per-line and total figures is appended to the static consumedForecasts list.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers {
    /// <summary>
    /// The PostSharp Log aspect adds logging around the members. The constructor is private, so
    /// instances come only from the static ConsumeForecast, which gives each run a fresh, empty
    /// consumedForecastDocs.
    /// </summary>
    [Log]
    internal class ForecastManager {
        private readonly IContainer _container;
        /// <summary>
        /// Keyed by forecast document, then forecast line, with one element per demand line that
        /// took quantity from that line. Only lines that were consumed appear until
        /// AddNotConsumedForecastLines fills in the rest.
        /// </summary>
        private Dictionary<IDoc, Dictionary<IDocLine, List<ConsumedForecastLineElem>>> consumedForecastDocs =
            new Dictionary<IDoc, Dictionary<IDocLine, List<ConsumedForecastLineElem>>>();

        /// <summary>
        /// Static and shared by all instances; Run replaces it at its start, so it only ever holds
        /// the summaries of the latest run.
        /// </summary>
        public static List<ForecastDoc> consumedForecasts = new List<ForecastDoc>();

        private ForecastManager(IContainer contaier) {
            _container = contaier;
        }

        public static void ConsumeForecast(IContainer container) {
            new ForecastManager(container).Run();
        }

        public void Run() {
            try {
                MRPManager manager = _container.GetInstance<MRPManager>();
                consumedForecasts = new List<ForecastDoc>();
                // Remaining unconsumed quantity per demand line, seeded from OpenQuantity and
                // decremented by ConsumeForecast; both search passes read and write it.
                Dictionary<IDocLine, decimal> consumedDemandLinesDic = new Dictionary<IDocLine, decimal>();
                IScenario config = _container.GetInstance<IScenario>();
                DocumentManager docManager = _container.GetInstance<DocumentManager>();
                // Forecast lines are the lines of documents typed "198". The query is lazy, so it
                // is re-evaluated by each window search.
                var forecastsLines = docManager.Documents.Where(p => p.DocType == "198").SelectMany(p => p.Lines);
                foreach (IDocLine demand in docManager.Documents.SelectMany(p => p.Lines.Where(k => k.IsConsumeForecast && k.Direction == Data.Direction.Out))) {
                    // The ContainsKey guard keeps a line that is met twice from having its
                    // remaining quantity reseeded.
                    if (!consumedDemandLinesDic.ContainsKey(demand)) {
                        consumedDemandLinesDic.Add(demand, demand.OpenQuantity);
                    }
                    IEnumerable<IDocLine> demandLinesSearch = null;
                    // Any method other than backwardForward falls into the forward-first search.
                    if (config.U_RcmConsumeMtd == MRPConsumtionMethod.backwardForward) {
                        demandLinesSearch = GetDemandLinesForForecastLine(config, demand, forecastsLines, MRPConsumtionMethod.backwardForward);
                    } else {
                        demandLinesSearch = GetDemandLinesForForecastLine(config, demand, forecastsLines, MRPConsumtionMethod.forwardBackward);
                    }

                    ConsumeForecast(demandLinesSearch, demand, consumedDemandLinesDic);

                    // Second pass in the opposite direction, only for what is left. Example:
                    // demand 100 due on day 10 with 60 found backward leaves 40, which is then
                    // sought from day 10 up to day 10 plus the forward days.
                    if (consumedDemandLinesDic[demand] > 0) {
                        if (config.U_RcmConsumeMtd == MRPConsumtionMethod.backwardForward) {
                            demandLinesSearch = GetDemandLinesForForecastLine(config, demand, forecastsLines, MRPConsumtionMethod.forwardBackward);
                        } else {
                            demandLinesSearch = GetDemandLinesForForecastLine(config, demand, forecastsLines, MRPConsumtionMethod.backwardForward);
                        }
                        ConsumeForecast(demandLinesSearch, demand, consumedDemandLinesDic);
                    }
                }

                // Runs only after every demand line has been processed, so the recorded slices are
                // complete.
                foreach (var consumedForecastDoc in consumedForecastDocs) {
                    AddNotConsumedForecastLines(consumedForecastDoc);

                    var forecast = GetForecastDoc(consumedForecastDoc.Key);

                    consumedForecasts.Add(forecast);
                    foreach (var item in consumedForecastDoc.Value) {
                        var itemManager = manager.GetItemManager(item.Key.ItemCode);
                        // Share of the forecast line consumed, rounded to two places; for example,
                        // 30 consumed of 120 planned gives 25.00.
                        decimal consumedPercent = Math.Round((item.Key.ConsumedQuantity / item.Key.DocumentQuantity) * 100, 2);
                        forecast.ConsumedForecastLines.Add(new ConsumedForecastLine() {
                            ForecastDemandLine = GetReferenceLine(item.Key),
                            ItemCode = item.Key.ItemCode,
                            ItemName = itemManager == null ? string.Empty : itemManager.ItemName,
                            Revision = item.Key.Revision,
                            Percent = consumedPercent,
                            PlannedQty = item.Key.DocumentQuantity,
                            DemandDate = item.Key.DueDate,
                            ConsumedQty = item.Key.ConsumedQuantity,
                            ConsumedForecastLineElemements = item.Value
                        });
                    }
                    forecast.SumForecastLinesQty = forecast.ConsumedForecastLines.Sum(p => p.PlannedQty);
                    forecast.ConsumedQty = forecast.ConsumedForecastLines.Sum(p => p.ConsumedQty);
                    // Document totals: lines planned 100 and 200 with 50 and 100 consumed give 150
                    // / 300 = 50.00.
                    forecast.Percent = Math.Round(((forecast.ConsumedQty / forecast.SumForecastLinesQty) * 100), 2);
                }
            } catch (Exception ex) {
                // Prefixes the message and keeps the original exception as the inner one.
                throw new Exception(string.Format("Problem with forecast consumption: {0}", ex.Message), ex);
            }
        }

        private void AddNotConsumedForecastLines(KeyValuePair<IDoc, Dictionary<IDocLine, List<ConsumedForecastLineElem>>> consumedForecastDoc) {
            // Lines of the forecast document that never received a slice get empty lists, so the
            // summary lists every line of the document.
            IEnumerable<IDocLine> notConsumedLines = consumedForecastDoc.Key.Lines.Where(p => !consumedForecastDoc.Value.Any(l => l.Key == p));
            if (notConsumedLines != null && notConsumedLines.Any()) {
                foreach (var line in notConsumedLines) {
                    consumedForecastDoc.Value.Add(line, new List<ConsumedForecastLineElem>());
                }
            }
        }

        /// <summary>
        /// Returns same-item forecast lines whose due date lies in an inclusive window. Backward
        /// covers due date minus U_RcmDaysBack up to the due date, latest first, so the nearest
        /// earlier forecast is consumed first. Forward covers the due date up to plus
        /// U_RcmDaysFwrd, earliest first. Example: due on the 10th with 7 days back searches the
        /// 3rd to the 10th.
        /// </summary>
        private IEnumerable<IDocLine> GetDemandLinesForForecastLine(IScenario config, IDocLine demandLine, IEnumerable<IDocLine> forecastsLines, MRPConsumtionMethod consumptionMethod) {
            // ToList materialises the window. The optional revision filter is then applied to that
            // list.
            IEnumerable<IDocLine> consumedDemandLines = new List<IDocLine>();
            if (consumptionMethod == MRPConsumtionMethod.backwardForward) {
                DateTime from = demandLine.DueDate.AddDays(config.U_RcmDaysBack * -1);
                DateTime to = demandLine.DueDate;
                consumedDemandLines = forecastsLines.Where(p => p.ItemCode == demandLine.ItemCode && p.DueDate >= from && p.DueDate <= to).ToList();
            } else // === MRPConsumtionMethod.forwardBackward
              {
                DateTime from = demandLine.DueDate;
                DateTime to = demandLine.DueDate.AddDays(config.U_RcmDaysFwrd);
                consumedDemandLines = forecastsLines.Where(p => p.ItemCode == demandLine.ItemCode && p.DueDate >= from && p.DueDate <= to).ToList();
            }

            // With revisions included, only forecast lines of the demand's revision qualify.
            if (config.U_IncludeRevision == YesNoType.Yes) {
                consumedDemandLines = consumedDemandLines.Where(p => p.Revision == demandLine.Revision);
            }

            if (consumptionMethod == MRPConsumtionMethod.backwardForward) {
                return consumedDemandLines.OrderByDescending(p => p.DueDate);
            }
            return consumedDemandLines.OrderBy(p => p.DueDate);
        }

        /// <summary>
        /// Walks forecast lines in the given order. From each line with open quantity it takes the
        /// smaller of the remaining demand and that open quantity, updates both sides, and records
        /// the slice.
        /// </summary>
        private void ConsumeForecast(IEnumerable<IDocLine> forecastLines, IDocLine demandLine, Dictionary<IDocLine, decimal> consumedDemandLinesDic) {
            foreach (IDocLine item in forecastLines) {
                // Run adds the demand line before calling, so this check passes. Once the
                // remaining demand reaches zero, the later lines are skipped.
                if (consumedDemandLinesDic.ContainsKey(demandLine)) {
                    decimal demandQty = consumedDemandLinesDic[demandLine];
                    if (demandQty > 0) {
                        if (item.OpenQuantity > 0) {
                            // consuming forecast
                            decimal consumedForecast = 0;
                            // Example: with 50 demand left and 30 open, the demand drops to 20,
                            // the slice is 30 and the line is marked fully consumed. With 20 left
                            // and 30 open, 20 is added to ConsumedQuantity and the demand drops to
                            // 0.
                            if (demandQty >= item.OpenQuantity) {
                                consumedDemandLinesDic[demandLine] = consumedDemandLinesDic[demandLine] - item.OpenQuantity;
                                consumedForecast = item.OpenQuantity;
                                item.ConsumedQuantity = item.DocumentQuantity;
                            } else {
                                item.ConsumedQuantity = item.ConsumedQuantity + demandQty;
                                consumedForecast = demandQty;
                                consumedDemandLinesDic[demandLine] = 0;
                            }
                            // Percentage of the forecast line's document quantity that this single
                            // slice took.
                            decimal consumedPercent = Math.Round((consumedForecast / item.DocumentQuantity) * 100, 2);

                            MRPResultReference line = GetReferenceLine(demandLine);

                            // Creates the document entry and the line entry on first use, then
                            // appends the slice.
                            if (consumedForecastDocs.ContainsKey(item.Header)) {
                                if (consumedForecastDocs[item.Header].ContainsKey(item)) {
                                    consumedForecastDocs[item.Header][item].Add(new ConsumedForecastLineElem() {
                                        DemandLine = line,
                                        Percent = consumedPercent,
                                        ConsumedQty = consumedForecast
                                    });
                                } else {
                                    consumedForecastDocs[item.Header].Add(item, new List<ConsumedForecastLineElem>() {
                                        new ConsumedForecastLineElem() {
                                            DemandLine = line,
                                            Percent = consumedPercent,
                                            ConsumedQty = consumedForecast
                                        }
                                    });
                                }
                            } else {
                                consumedForecastDocs.Add(item.Header, new Dictionary<IDocLine, List<ConsumedForecastLineElem>>());
                                consumedForecastDocs[item.Header].Add(item, new List<ConsumedForecastLineElem>() {
                                    new ConsumedForecastLineElem() {
                                        DemandLine = line,
                                        Percent = consumedPercent,
                                        ConsumedQty = consumedForecast
                                    }
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the reference shown for a line. Forecast headers get the type name
        /// "CT_PF_Forecast" and their Key. Other documents use Key when they are drafts and
        /// DocEntry otherwise. Quantity is the line's OpenQuantity at the moment of the call.
        /// </summary>
        private MRPResultReference GetReferenceLine(IDocLine docLine) {
            MRPResultReference line = new MRPResultReference();
            line.Direction = docLine.Direction;
            line.DocType = docLine.Header.DocType == "198" ? "CT_PF_Forecast" : docLine.Header.DocType;
            if (docLine.Header.DocType == "198") {
                line.Key = docLine.Header.Key;
            } else {
                line.Key = docLine.Header.Draft ? docLine.Header.Key : docLine.Header.DocEntry.ToString();
            }
            line.Quantity = docLine.OpenQuantity;
            // For this document type, the warehouses come from the header's first outgoing and
            // first incoming lines rather than from the line itself.
            if (docLine.Header.DocType == "1250000001") {
                string fromWhsCode = docLine.Header.Lines.Where(l => l.Direction == Data.Direction.Out)?.FirstOrDefault()?.WhsCode;
                string toWhsCode = docLine.Header.Lines.Where(l => l.Direction == Data.Direction.In)?.FirstOrDefault()?.WhsCode;
                line.WhsCode = fromWhsCode;
                line.ToWhsCode = toWhsCode;
            } else {
                line.ToWhsCode = docLine.WhsCode;
            }
            line.KeyName = GetKeyName(docLine.Header);
            line.LineNum = docLine.LineNum;
            line.DueDate = docLine.DueDate;
            // Goods issues carry the header address as remarks.
            if (docLine.Header.DocType == "GoodsIssue") {
                line.Remarks = docLine.Header.Address;
            }
            line.RecomendationDate = docLine.Header.ReleaseDate;
            return line;
        }

        /// <summary>
        /// Drafts get an empty name. A DocNum of 0 falls back to IdentifierName; otherwise the
        /// DocNum is used as text, so DocNum 0 on document "ABC" yields "ABC".
        /// </summary>
        private string GetKeyName(IDoc doc) {
            string keyName = string.Empty;
            if (doc.Draft) {
                keyName = string.Empty;
            } else if (doc.DocNum == 0 || string.IsNullOrEmpty(doc.DocNum.ToString())) {
                keyName = doc.IdentifierName;
            } else {
                keyName = doc.DocNum.ToString();
            }
            return keyName;
        }

        /// <summary>
        /// ForecastName is read through a cast of the header to BaseDocument; Code and ForecastCode
        /// come from Key and IdentifierName.
        /// </summary>
        private ForecastDoc GetForecastDoc(IDoc header) {
            return new ForecastDoc() {
                Code = header.Key,
                ForecastCode = header.IdentifierName,
                ForecastName = (header as BaseDocument).ForecastName
            };
        }
    }
}
