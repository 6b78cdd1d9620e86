/*
 * Handles row deletion, routing deletion checks and add-time preparation for the routing document.
 * When an operation or resource row is about to be removed, the before-delete handler also removes
 * its dependent property rows, and it refuses to remove a machine resource that tool lines still
 * reference. A separate pass removes property rows whose operation or resource code no longer
 * appears on any filled row. Deleting the routing is refused while a usage query returns records,
 * and adding runs a chain of validations, assigns a generated code to Code and Name, adjusts rows,
 * then defers to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal partial class Routing : UDOBean,IRouting
    {
        private void RemoveNotUsedPropertiesandResources()
        {
            // Codes come only from filled rows, so a property row that points at an empty
            // operation or resource line counts as orphaned.
            var OperationsCodes = Operations.Where( p => (p as RoutingOperations).IsRowFilled() ).Select(p => p.U_RtgOprCode).ToArray();
            var OperationResourcesCodes = OperationResources.Where( p => (p as RoutingOperationResources).IsRowFilled() ).Select(p => p.U_RtgOprRscCode).ToArray();


            // Indices are collected first and deleted afterwards, so no row is removed while the
            // loops are still moving the current line by index.
            var toDeleteProp = new List<int>();
            var toDeleteRes = new List<int>();

            for (int i = 0; i < OperationProperties.Count; i++)
            {
                // SetCurrentLine moves the collection's cursor, and the U_ fields read next come
                // from that line.
                OperationProperties.SetCurrentLine(i);
                if ((OperationProperties as RoutingOperationProperties).IsRowFilled())
                    if (!OperationsCodes.Contains(OperationProperties.U_RtgOprCode))
                        toDeleteProp.Add(i);
            }

            for (int i = 0; i < OperationResourceProperties.Count; i++)
            {
                OperationResourceProperties.SetCurrentLine(i);
                if ((OperationResourceProperties as RoutingOperationResourceProperties).IsRowFilled()) 
                    if (!OperationsCodes.Contains(OperationResourceProperties.U_RtgOprCode) || !OperationResourcesCodes.Contains(OperationResourceProperties.U_RtgOprRscCode))
                        toDeleteRes.Add(i);
            }

            DeleteOperationProperties(toDeleteProp);
            DeleteResourceProperties(toDeleteRes);
        }

        /// <summary>
        /// canel is always set to false; this handler blocks a deletion only by throwing.
        /// </summary>
        private void Routing_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                // Removing an operation also removes its properties and resources, found by the
                // routing code and the code of the operation row being deleted.
                case "rtgOprMtx":
                    Operations.SetCurrentLine(e.RowNumber);
                    DeleteOperationProperties(GetOperationProperties(U_RtgCode, Operations.U_RtgOprCode));
                    DeleteOperationResources(GetOperationResources(U_RtgCode, Operations.U_RtgOprCode));
                    break;
                case "rtgOprRsc":
                    OperationResources.SetCurrentLine(e.RowNumber);
                    if (OperationResources.U_RscType == ResourceType.Machine && !String.IsNullOrEmpty(OperationResources.U_RscCode))
                    {
                        var operationToDelete = OperationResources.U_RtgOprCode;
                        var machineCodeToDelete = OperationResources.U_RscCode;
                        // Counts resource rows in the same operation whose U_MachineCode equals
                        // this machine's code; any match aborts the deletion with an exception.
                        var numberLinesRelatedTools = OperationResources.Count(p => p.U_RtgOprCode == operationToDelete && p.U_MachineCode == machineCodeToDelete);
                        if(numberLinesRelatedTools > 0)
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "Routing");
                        }
                    }
                    // The row being deleted is selected again, so the codes read next come from
                    // that row after the Count scan above.
                    OperationResources.SetCurrentLine(e.RowNumber);
                    DeleteResourceProperties(GetResourceProperties(U_RtgCode, OperationResources.U_RtgOprCode,OperationResources.U_RtgOprRscCode));
                    break;
            }
        }
        public int GetByRtgCode(string rtgCode) {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORTG";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_RtgCode");
            using (var rs = qm.ExecuteSimpleParameters(Token, rtgCode)) {
                if (rs.RecordCount == 0) return -1;
                return GetByKey(rs.Fields.Item("Code").Value);
            }
        }

        /// <summary>
        /// Same check as the parameterless overload, but for a code passed in; on refusal the
        /// translated message goes to _Error.
        /// </summary>
        public bool CanDelete(string oldcode)
        {
            var isUsedRtg = Query.TechnologyQueries.IsRoutingUsed(base.Token, oldcode);
            if (isUsedRtg.RecordCount > 0)
            {
                isUsedRtg.CleanMemory();
                _Error = Translation.GetTranslatedMessage("CT_PF_RTG_DELMsg");
                return false;
            }
            return true;
        }

        public override bool CanDelete()
        {
            var isUsedRtg = Query.TechnologyQueries.IsRoutingUsed(base.Token, U_RtgCode);
            if (isUsedRtg.RecordCount > 0)
            {
                isUsedRtg.CleanMemory();
                _Error = Translation.GetTranslatedMessage("CT_PF_RTG_DELMsg");
                return false;
            }
            return true;
        }

        protected override bool BeforeAdd()
        {
            // A null or empty routing code is rejected before any other validation runs.
            if (string.IsNullOrEmpty(U_RtgCode))
            {
                throw new UDOException("Please fill the U_RtgCode field.", "Routing");
            }

            if (CheckCodeAgainstSpecificCharacters(U_RtgCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RoutingCodeContainsForbiddenChars"), UDOCode);
            }

            ValidateResourcesForOperation();
            ValidateCyclesHasPositiveNumber();
            ValidateOperationOverlaY();
            ValidateTimesHasPositiveNumber();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            // A false result from the sequence check stops the add with a translated message.
            if (!ValidateOperationUniqueSequence())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"), UDOCode);
            }
            // The code is generated only after the validations above pass, and it serves as both
            // Code and Name.
            var newCode = GenerateCode();
            Code = newCode;
            Name = newCode;

            ValidateAdvancedRelationsRules();
            ValidateInactiveResources();
            UpdateToolsProperties();
            RemoveUnecessaryOperationAndResources();
            return base.BeforeAdd();
        }
    }
}
