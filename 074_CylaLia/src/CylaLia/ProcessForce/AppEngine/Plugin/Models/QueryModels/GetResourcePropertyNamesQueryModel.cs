namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds a string sequence, Lst, that is stored by reference exactly as assigned, including
    /// null.
    /// </summary>
    public class GetResourcePropertyNamesQueryModel
    {
        public IEnumerable<string> Lst { get; set; }
    }
}
