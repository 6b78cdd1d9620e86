/*
 * Contract for an MRP supply generator: definitions load from the manager, two CanGenerateSupply
 * overloads test an item manager or an entity node, GenerateLinks yields links for one entity, and
 * recommendations are checked and then built from supply aggregations. ISingleExecution exposes an
 * internal lock object.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public interface ISupplyGenerator
    {
        void LoadDefinitions(MRPManager manager);

        bool CanGenerateSupply(ItemManager pathItem, IScenario scenario);

        /// <summary>
        /// sumFirstRunInQuantity is passed by ref, so the caller's running total must be
        /// initialised and each call may change it.
        /// </summary>
        IEnumerable<ILink> GenerateLinks(
            LinkedListNode<IMRPEntity> entity,
            ItemManager itemManager,
            IScenario configuration,
            ref decimal sumFirstRunInQuantity,
            bool firstRun,
            MinMaxQtyElem elem,
            DateTime endPeriodDate);

        bool CanGenerateSupply(LinkedListNode<IMRPEntity> entity, IScenario configuration);

        IEnumerable<IDoc> GenerateRecomendations(List<SupplyAggregation> data);

        bool CanGenerateRecomendations(List<SupplyAggregation> data);
    }

    internal interface ISingleExecution
    {
        object _Executionlock { get; }
    }
}
