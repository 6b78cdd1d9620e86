using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    /// <summary>
    /// A path was asked of the item manager of another item.
    /// </summary>
    [Serializable]
    public class WrongItemManagerException : Exception
    {
    }
}
