/*
 * Places the lines of source documents onto item paths. For each line of each document whose
 * Source is Document, it finds the item's manager, gets the path for the line's revision and
 * warehouse, wraps path and line in an MrpEntity and passes it to the manager's
 * InternalLeadManager.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.PathBuilders
{
    public class PathBuilder 
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        public void PlaceDocuments(MRPManager manager)
        {
            foreach (var document in manager.Documents.Where(p => p.Source == Source.Document))
            {
                foreach (var line in document.Lines)
                {
                    try
                    {
                        var _itemManager = manager.GetItemManager(line.ItemCode);
                        // A line whose item has no manager is logged and skipped, so the other
                        // lines still get placed.
                        if (_itemManager == null)
                        {
                            _logger.Log(LogLevel.Error, string.Format("Item {0} Excluded Not included in  initial data ", line.ItemCode));
                            continue;
                        }
                        var path = _itemManager.GetPath(line.Revision, line.WhsCode);
                        MrpEntity entity = new MrpEntity(path, line);
                        manager.InternalLeadManager.PlaceEntity(entity, path);
                    }
                    catch (Exception)
                    {
                        // Any exception on one line is logged here, so the loop moves on to the
                        // next line.
                        _logger.Log(LogLevel.Error, string.Format("Item {0} not found in ItemManager scope", line.ItemCode));
                    }

                }
            }
        }

        public void PlaceRecomendations(IMRPEntity source, IEnumerable<IDoc> docs)
        {
        }
    }
}
