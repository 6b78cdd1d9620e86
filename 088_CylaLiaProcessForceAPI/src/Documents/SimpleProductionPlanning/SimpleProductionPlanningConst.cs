/*
 * Holds one string constant, Operations, for simple production planning code.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning
{
    class SimpleProductionPlanningConst
    {
        public const String Operations = "sppOprMtx";
    }
}
