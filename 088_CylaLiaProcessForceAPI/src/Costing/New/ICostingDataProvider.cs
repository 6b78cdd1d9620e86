/*
 * Collects a dictionary of keyed data using a StructureMap container.
 */
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
  public interface ICostingDataProvider<T1, T2>
  {
    Dictionary<T1, T2> CollectData(IContainer container);
  }
}
