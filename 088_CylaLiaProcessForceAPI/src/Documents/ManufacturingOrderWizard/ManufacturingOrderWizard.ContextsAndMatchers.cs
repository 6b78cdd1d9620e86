/*
 * Nested helper classes that hold the wizard's state for per-item predicates and actions. The
 * matcher classes store one value (a line number, a code list or a recommendation code) and
 * compare a record field against it. The context classes hold the wizard, a token, a provider and
 * target collections, so a per-item method can call back into the wizard. Two progress contexts
 * share one MorCreationContext: one adds each item's BOM tree to the provider's reference
 * dictionary, the other creates manufacturing orders into the shared bag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        private sealed partial class RegenerateHolder
        {
            internal int OrderLineNum;
            /// <summary>
            /// The source matchers read U_BaseLineNum from this field, so it must be set before
            /// they run or they throw a NullReferenceException.
            /// </summary>
            internal IManufacturingOrderWizardOrders orderToRegenerate;
            internal bool MatchesOrderLine(IManufacturingOrderWizardOrders o)
            {
                return o.U_LineNum == OrderLineNum;
            }

            internal bool MatchesRelationLine(IManufacturingOrderWizardOrdersRelations r)
            {
                return r.U_ToLineNum == OrderLineNum;
            }

            internal bool MatchesSourceByBaseLine(IManufacturingOrderWizardSources s)
            {
                return s.U_LineNum == orderToRegenerate.U_BaseLineNum;
            }

            /// <summary>
            /// Uses the same comparison as MatchesSourceByBaseLine: source line number against the
            /// order's base line number.
            /// </summary>
            internal bool MatchesSourceBaseLineDuplicate(IManufacturingOrderWizardSources s)
            {
                return s.U_LineNum == orderToRegenerate.U_BaseLineNum;
            }
        }

        private sealed class ItemCreationContext
        {
            public ManufacturingOrderWizard wizard;
            public string Token;
            public List<WizardItem> ItemsToCreate;
            public PF_MORSchedulingMthd schedulingMthd;

            internal void AddItemForSource(IManufacturingOrderWizardSources source)
            {
                // The key is set before the BOM lookup, so a skipped source still gets a new GUID,
                // and each call replaces any earlier key.
                source.Key = System.Guid.NewGuid().ToString();
                string bomCode = wizard.GetBomCode(Token, source.U_ItemCode, source.U_Revision);
                // A source whose item and revision give a null or empty BOM code is skipped, so no
                // WizardItem is added for it.
                if (string.IsNullOrEmpty(bomCode))
                    return;
                // Quantity comes from the selected inventory quantity, and priority is looked up
                // per call from the source's business partner code.
                ItemsToCreate.Add(new WizardItem
                {
                    BOMCode = bomCode,
                    BaseDocIdentifier = source.U_BaseDocIdentifier,
                    BaseType = source.U_BaseType,
                    BaseKey = source.U_BaseKey,
                    BaseLineNum = source.U_BaseLineNum,
                    CardCode = source.U_CardCode,
                    ItemCode = source.U_ItemCode,
                    ItemName = source.U_ItemName,
                    Revision = source.U_Revision,
                    Project = source.U_Project,
                    Quantity = source.U_SelectedInvQty,
                    DueDate = source.U_DueDate,
                    DueTime = source.U_DueTime,
                    WhsCode = source.U_WhsCode,
                    SchedulingMethod = schedulingMthd,
                    Classification = source.U_Classification,
                    Priority = wizard.GetDefaultPriorityForBp(Token, source.U_CardCode),
                    Key = source.Key
                });
            }
        }

        private sealed class ParentRecommendationFilter
        {
            public List<string> parentRcmCodes;

            internal bool MatchesParentRecommendation(WizardItem item)
            {
                // Items that are not recommendations always pass. A recommendation passes only if
                // its BaseKey is in the list; for example, with the list ["R1"], BaseKey "R1"
                // passes and "R2" fails. Because of short-circuiting, the list is read only for
                // recommendation items.
                return item.BaseType != RECOMMENDATION_TYPE || parentRcmCodes.Contains(item.BaseKey);
            }
        }

        private sealed class MorCreationContext
        {
            public ManufacturingOrderWizard wizard;
            public ManufacturingOrderProductionDataLoadingProvider provider;
            public string Token;
            /// <summary>
            /// A concurrent bag lets orders be added from several threads without extra locking.
            /// </summary>
            public ConcurrentBag<IManufacturingOrder> morBag;
        }

        private sealed class BomTreeProgressContext
        {
            public double progressValue;
            public MorCreationContext context;

            internal void AddBomTreeForItem(WizardItem item)
            {
                // Each item adds half a step, so two items move progress from 0 to 1.0.
                progressValue += 0.5;
                context.wizard.SetProgress(progressValue);
                context.provider.AddBomsTreeToReferenceDictionary(item.ItemCode);
            }
        }

        private sealed class MorCreationProgressContext
        {
            public double progressValue;
            public MorCreationContext context;

            internal void CreateMorForItem(WizardItem item)
            {
                try
                {
                    // Progress is raised before creation, so it still advances when creation
                    // throws.
                    progressValue++;
                    context.wizard.SetProgress(progressValue);
                    context.wizard.CreateNewMors(context.Token, context.morBag, context.provider, item);
                }
                catch (Exception ex)
                {
                    // The new exception adds the item and BOM codes to the message and keeps the
                    // original as the inner exception.
                    throw new Exception($"Error while creating MOR for item {item.ItemCode} with BOM {item.BOMCode}. Error message: {ex.Message}", ex);
                }
            }
        }

        private sealed class MorBagHolder
        {
            public ConcurrentBag<IManufacturingOrder> Orders2;
        }

        private sealed class SubMorSeriesAssigner
        {
            public ManufacturingOrder.ManufacturingOrder mor;
            public MorBagHolder holder;

            internal void AddSubOrder(IManufacturingOrder sub)
            {
                // A series of 0 is taken as unset, and the sub-order takes the parent order's
                // series. A non-zero series is kept, and the sub-order is added to the bag either
                // way.
                if (sub.Series == 0)
                {
                    sub.Series = mor.Series;
                }
                holder.Orders2.Add(sub);
            }
        }

        private sealed class RecommendationCodeMatcher
        {
            public string recommendationCode;

            /// <summary>
            /// Only the second tuple element is compared; the first is ignored.
            /// </summary>
            internal bool MatchesRecommendation((string, string) c)
            {
                return c.Item2 == recommendationCode;
            }
        }

        private sealed class ChildRecommendationMatcher
        {
            public string childRcmCode;

            internal bool MatchesChildRecommendation((string, string) c)
            {
                return c.Item2 == childRcmCode;
            }
        }
    }
}
