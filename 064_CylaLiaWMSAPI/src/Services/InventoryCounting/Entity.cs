/*
 * Base for cloneable entities; each subclass must implement its own Clone.
 */
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public abstract class Entity: ICloneable
    {
        public abstract object Clone();
    }
    
}
