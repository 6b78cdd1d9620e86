/*
 * Turns a document line into an MRP entity owned by a path item and adds it to that item's queue.
 * When the line's due date differs from the internal lead date, it also queues a linked
 * reservation mirror.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using Force.DeepCloner;
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    class MRPFactory
    {
        [Log]
        internal static IMRPEntity CreateEntity(IPathItem pathItem, IDocLine docLine, System.DateTime internalLeadDate, bool isRunFromPackage)
        {
            var entity = new MrpEntity();
            entity.Container = pathItem.Manager.Container;
            //Handle credit memo or return reverse quantity and direction
            if (docLine.OpenQuantity < 0 && docLine is BaseDocumentLine)
            {
                if (!isRunFromPackage)
                {
                    entity.Direction = docLine.Direction == Direction.Out ? Direction.In : Direction.Out;
                    (docLine as BaseDocumentLine).Direction = entity.Direction;
                }
                else
                {
                    entity.Direction = docLine.Direction;
                }
                entity.Quantity = docLine.OpenQuantity * -1;
            }
            else
            {
                entity.Direction = docLine.Direction;
                entity.Quantity = docLine.OpenQuantity;
            }
            entity.Date = docLine.DueDate;
            entity.Owner = pathItem;
            entity.Reference = docLine;
            entity.ItemCode = docLine.ItemCode;
            entity.Revision = docLine.Revision;
            entity.Date = docLine.DueDate;
            MrpEntity mirrorEntity = null;
            if (docLine.DueDate != internalLeadDate)
            {
                // The clone is taken after all fields are set, so it carries the same quantity,
                // direction, item, revision and reference. Only its container, supply type, date
                // and source flag are overridden, and the two entities point to each other.
                mirrorEntity = entity.ShallowClone<MrpEntity>();
                mirrorEntity.Container = pathItem.Manager.Container;
                //for in hous we created two entities to allow jobster to finish production on time but keep it planning on time.
                mirrorEntity.SupplyType = CylaLia.ProcessForce.API.Tools.MRP.Obj.SupplyType.Reservation;
                mirrorEntity.Date = internalLeadDate;
                mirrorEntity.SourceEntity = false;
                entity.MirrorEntity = mirrorEntity;
                mirrorEntity.MirrorEntity = entity;
            }

            pathItem.Queue.Add(entity);
            if (mirrorEntity != null)
                pathItem.Queue.Add(mirrorEntity);
            return entity;
        }
    }
}
