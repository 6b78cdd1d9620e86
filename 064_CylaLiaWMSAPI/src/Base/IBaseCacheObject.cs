/*
 * Cloneable cache object that records the last action applied to it.
 */
using CylaLia.WMS.API.Model;
using System;

namespace CylaLia.WMS.API.Base
{
    public interface IBaseCacheObject : ICloneable
    {
        BaseCacheAction LastAction { get; set; }
    }
}
