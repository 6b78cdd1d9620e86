/*
 * Abstract base that makes each subclass supply its own ICloneable Clone.
 */
using System;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public abstract class Entity : ICloneable
    {
        public abstract object Clone();
    }
}
