/*
 * Keeps MRP documents grouped by document type and turns recommendation documents into demand and
 * supply entities queued on item paths. DocumentManager maps each DocType to an
 * InlineDocumentManager, which stores documents under Key for drafts or under DocEntry text
 * otherwise. Placing a recommendation gets each line's internal lead time through the owning
 * MRPManager, creates a demand entity and, for a nonzero lead time, a linked supply entity, queues
 * them on the path and registers the document. Lookups throw for an unknown type or key, while
 * ContainsDocument returns false.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class DocumentManager
    {
        #region Indexer Accelerators

        internal class InlineDocumentManager
        {
            public InlineDocumentManager()
            {
            }

            private Dictionary<string, IDoc> _Documents = new Dictionary<string, IDoc>();

            /// <summary>
            /// Throws KeyNotFoundException when no document is stored under the key.
            /// </summary>
            internal IDoc this[string docentry]
            {
                get
                {
                    return _Documents[docentry];
                }
            }

            /// <summary>
            /// Returns false when DocEntry text is already a key; otherwise the key used is Key for
            /// drafts, and Dictionary.Add throws if that key is already taken.
            /// </summary>
            internal  bool AddDocument(IDoc doc)
            {
                if (_Documents.ContainsKey(doc.DocEntry.ToString()))
                    return false;
                if (doc.Draft)
                    _Documents.Add(doc.Key, doc);
                else
                    _Documents.Add(doc.DocEntry.ToString(), doc);
                return true;
            }

            public IEnumerable<IDoc> Documents
            {
                get { return _Documents.Values; }
            }

            public bool Contains(string key)
            {
                return _Documents.ContainsKey(key);
            }

            internal  bool RemoveDocument(IDoc doc)
            {
                // Uses the same key choice as AddDocument and returns false when nothing was
                // stored under it.
                return _Documents.Remove(doc.Draft ? doc.Key : doc.DocEntry.ToString());
            }
        }

        private Dictionary<string, InlineDocumentManager> dictionary = new Dictionary<string, InlineDocumentManager>();

        #endregion Indexer Accelerators

        public DocumentManager(MRPManager owner)
        {
            MRPManager = owner;
        }

        public IEnumerable<IDoc> Documents
        {
            get
            {
                // Lazily flattens every type group, so adding or removing documents while
                // enumerating throws InvalidOperationException.
                return dictionary.Values.SelectMany(p => p.Documents);
            }
        }

        public MRPManager MRPManager { get; private set; }

        public bool SetDocument(IDoc doc)
        {
            // A type's group is created the first time a document of that type is set.
            if (!dictionary.ContainsKey(doc.DocType))
            {
                dictionary.Add(doc.DocType, new InlineDocumentManager());
            }

            return dictionary[doc.DocType].AddDocument(doc);
        }

        public bool RemoveDocument(IDoc doc)
        {
            // Throws KeyNotFoundException if no document of this type was ever set.
            return dictionary[doc.DocType].RemoveDocument(doc);
        }

        public bool ContainsDocument(string type, string docentry)
        {
            if (!dictionary.ContainsKey(type))
                return false;
            return dictionary[type].Contains(docentry);
        }

        internal List<IMRPEntity> PlaceRecomendation(IPathItem path, IDoc recomendation)
        {
            var result = new List<IMRPEntity>();
            var dates = new List<DateTime>();
            foreach (IDocLine i in recomendation.Lines)
            {
                var internalLeadTime = MRPManager.InternalLeadManager.GetInternaTimeForRecomendationLine(path, i);
                // A zero lead time makes the demand Unlimited and skips the supply entity.
                var forceUnlimited = internalLeadTime == TimeSpan.Zero;
                // Works backward from the demand date, e.g. a demand on the 10th with a two-day
                // lead gives a due date two days earlier, computed by MRPManager's calendar
                // subtraction.
                var dd = (MRPManager.SubstractCalendarDate(i.DemandDate, internalLeadTime));
                dates.Add(dd);
                i.DueDate = dd;
                var demand = new MrpEntity(path, i, forceUnlimited ? SupplyType.Unlimited : SupplyType.Limited);
                result.Add(demand);
                if (!forceUnlimited)
                {
                    var supply = new MrpEntity(demand, i, internalLeadTime, i.DemandDate);
                    demand.InternalEntits.Add(supply);
                    result.Add(supply);
                }
            }
            SetDocument(recomendation);
            // The release date is the earliest line due date; Min throws on a recommendation with
            // no lines, after the document is already registered.
            recomendation.ReleaseDate = dates.Min();
            path.Queue.AddRange(result);
            return result;
        }

        public List<IMRPEntity> PlaceRecomendation(IDoc recomendation)
        {
            var result = new List<IMRPEntity>();

            foreach (IDocLine i in recomendation.Lines)
            {
                var itemManager = MRPManager.GetItemManager(i.ItemCode);
                // Lines whose item has no manager are skipped and produce no entities.
                if (itemManager == null)
                    continue;

                var path = itemManager.GetPath(i.Revision, i.WhsCode);

                // With a link, its stored lead time is used and DemandDate is left as is; without
                // one, DemandDate is derived from DueDate.
                var link = (i.Links.FirstOrDefault());
                TimeSpan internalLeadTime;
                if (link == null)
                {
                    internalLeadTime = MRPManager.InternalLeadManager.GetInternaTimeForRecomendationLine(path, i);
                    i.DemandDate = MRPManager.DateCalculator.SubstractDays(path.Item.Type, i.DueDate, internalLeadTime);
                }
                else
                {
                    internalLeadTime = link.InternalLeadTime;
                }
                var forceUnlimited = internalLeadTime == TimeSpan.Zero;
                var demand = new MrpEntity(path, i, forceUnlimited ? SupplyType.Unlimited : SupplyType.Limited);
                result.Add(demand);
                IMRPEntity supply = null;
                if (!forceUnlimited)
                {
                    supply = new MrpEntity(demand, i, internalLeadTime, i.DemandDate);
                    demand.InternalEntits.Add(supply);
                    supply.Visited = true;
                    result.Add(supply);
                }

                if (link == null)
                {
                    // Clears Visited on every entity collected so far, including earlier lines'
                    // entities and the supply just marked visited.
                    foreach (IMRPEntity j in result)
                    {
                        j.Visited = false;
                    }
                }
                path.Queue.Add(demand);
                if (supply != null)
                    path.Queue.Add(supply);
                // Cumulative quantities are recalculated after each line's entities are queued.
                path.RecalculateCumulaiveQuantity();
            }
            SetDocument(recomendation);

            return result;
        }

        public IDoc GetDocument(string type, string docentry)
        {
            return dictionary[type][docentry];
        }

        public IDoc GetDocument(string type, int docentry)
        {
            // Finds documents stored under DocEntry text, or a draft whose Key equals that text.
            return dictionary[type][docentry.ToString()];
        }

        internal void FillUpNesseseryData(IPathItem pathToCalculate, ILink link)
        {
            var timespan = link.DemandEntity.InternaLeadTime;
            // The link's internal lead time is the demand entity's lead time negated; both lead
            // times must be set before CalculateDatesForLink reads them.
            var internalLeadTime = timespan.Negate();
            var leadTime = pathToCalculate.Item.LeadTime;
            link.InternalLeadTime = internalLeadTime;
            link.LeadTime = leadTime;
            MRPManager.DateCalculator.CalculateDatesForLink(link);
        }
    }
}
