using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    // MOR - Manufacturing Order
    //
    // To map the tree of Manufacturing order, we need: 
    // + Manufacturing Order Id 
    // + Operation object: Manufacturing Order 12 Line Num (sequence of Manufactuing Order Operations)
    // + Relation object: between Operations 

    // Representation of the MOR Operation (MOR => 1:n Operation) 
    public class OperationsFlow
    {
        // Dictionaries Result of Operation and Relation
        // Dictionary Key: Operation.Id
        private readonly Dictionary<string, Operation> _operations;

        // Dictionary Key: Relation.FromId, Relation.ToId
        private readonly Dictionary<(string FromId, string ToId), Relation> _relations;
        


        /// <summary>
        // List of all Operations within the relationship tree of Manufacturing Order
        /// </summary>
        public List<Operation> Operations => _operations.Values.ToList();

        /// <summary>
        // List of all Relations within the relationship tree of Manufacturing Order
        /// </summary>
        public List<Relation> Relations => _relations.Values.ToList();


        public OperationsFlow()
        {
            _operations = new Dictionary<string, Operation>();
            _relations = new Dictionary<(string FromId, string ToId), Relation>();
        }

        /// <summary>
        /// Adds both operations, then links PrevOperation to CurrentOperation; the relation type
        /// and overlay quantity come from CurrentOperation. A repeated pair keeps the first
        /// relation's details.
        /// </summary>
        public (bool CurrentOprResult, bool PrevOprResult) AddOperations(Operation CurrentOperation, Operation PrevOperation)
        {
            var currentOprResult = AddOperation(CurrentOperation);
            var prevOprResult = AddOperation(PrevOperation);

            AddRelation(new Relation
            {
                FromId = PrevOperation.Id,
                ToId = CurrentOperation.Id,
                FromLineNum = PrevOperation.MOR12LineNum,
                ToLineNum = CurrentOperation.MOR12LineNum,
                RelationType = CurrentOperation.RelationType,
                OverlayQty = CurrentOperation.U_OprOverlayQty
            });

            return (currentOprResult, prevOprResult);
        }

        /// <summary>
        /// Returns false and keeps the first operation when its Id is present; a null operation
        /// passes a null key to ContainsKey, which throws.
        /// </summary>
        public bool AddOperation(Operation operation)
        {
            if (!_operations.ContainsKey(operation?.Id))
            {
                _operations.Add(operation.Id, operation);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Only the first relation for a given (FromId, ToId) pair is kept.
        /// </summary>
        public bool AddRelation(Relation Relation)
        {
            var relationKey = (Relation.FromId, Relation.ToId);

            if (!_relations.ContainsKey(relationKey))
            {
                _relations.Add(relationKey, Relation);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns null when no operation has this Id.
        /// </summary>
        public Operation GetOperation(string Id)
        {
            Operation operation;
            _operations.TryGetValue(Id, out operation);

            return operation;
        }

        /// <summary>
        /// Must match Operation.Id, e.g. 42 and 3 give "42_3".
        /// </summary>
        public Operation GetOperation(int MORDocEntry, int MOR12LineNum)
        {
            string Id = string.Format("{0}_{1}", MORDocEntry, MOR12LineNum);

            return GetOperation(Id);
        }

        /// <summary>
        /// Each of these lookups copies and scans every relation, so the cost grows with the number
        /// of relations.
        /// </summary>
        public List<Relation> GetRelationsForFromOperationId(string operationId)
        {
            return Relations.Where(r => r.FromId == operationId).ToList();
        }

        public List<Relation> GetRelationsForToOperationId(string operationId)
        {
            return Relations.Where(r => r.ToId == operationId).ToList();
        }

        public List<Relation> GetRelationsForOperationId(string operationId)
        {
            return Relations.Where(r => r.ToId == operationId || r.FromId == operationId).ToList();
        }
    }
}
