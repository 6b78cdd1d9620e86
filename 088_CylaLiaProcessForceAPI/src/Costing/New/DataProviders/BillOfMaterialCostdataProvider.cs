/*
 * Loads every bill of material named by the roll-up data provider into one dictionary keyed by
 * item code and revision. Distinct codes are split into batches, each batch is fetched read-only
 * on its own parallel task, and the results are merged into a shared dictionary under one lock,
 * because a Dictionary cannot take concurrent writes.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StructureMap;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Costing.New.DataProviders
{
    public class BillOfMaterialCostdataProvider : ICostingDataProvider<ItemKey, IBillOfMaterial>
    {
        public Dictionary<ItemKey, IBillOfMaterial> CollectData(IContainer container)
        {
            try
            {
                var DataProvider = container.GetInstance<RollUpDataProvider>();
                // Chunk(1000) gives arrays of at most 1000 codes; for example, 2500 distinct codes
                // become batches of 1000, 1000 and 500.
                var codesToLoad = DataProvider.GetBillOfMaterialCodes().Distinct().Chunk(1000);

                System.Collections.Generic.Dictionary<ItemKey, IBillOfMaterial> rslt = new System.Collections.Generic.Dictionary<ItemKey, IBillOfMaterial>();
                    Parallel.ForEach(codesToLoad,
                                    p =>
                                    {
                                        var tempPakiet = BulkUdoConverter.GetBulkObjectsReadOnly<IBillOfMaterial, string>(DataProvider.Token, ObjectTypes.BillOfMaterial, p);
                                        AddToDicWithLock(ref rslt, tempPakiet);
                                    }
                        );
                return rslt;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        private object _lock = new object();

        private void AddToDicWithLock(ref Dictionary<ItemKey, IBillOfMaterial> output, IEnumerable<IBillOfMaterial> input)
        {
            // Batches finish in any order, so the lock serialises their merging into the single
            // dictionary.
            lock (_lock)
            {
                foreach (var item in input)
                {
                    try {
                        // If two records share item code and revision, Add throws and the empty
                        // catch skips the later one, so whichever batch merges first keeps its
                        // record.
                        output.Add(new ItemKey(item.U_ItemCode, item.U_Revision), item);
                    }
                    catch
                    {

                    }
                }
                    
            }
                
        }

    }

}
