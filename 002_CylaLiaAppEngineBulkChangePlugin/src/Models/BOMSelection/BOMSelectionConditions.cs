/*
 * Holds the filter settings for choosing bills of materials. These are an item code range, an item
 * group, revision status and default flags, and property filters with their matching and linking
 * flags. It also has code lists for items, coproducts, scraps, routings, operations and resources,
 * each with its own revision status and And flags.
 */
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BOMSelection
{
    public class BOMSelectionConditions
    {
        public string FItemCodeFrom { get; set; }
        public string FItemCodeTo { get; set; }
        public string FItmsGrpCod { get; set; }
        public BulkChangeRevisionStatus FRevStatus { get; set; }
        /// <summary>
        /// This flag and FRevMrpDefault are nullable, unlike the other flags, so a third state,
        /// null, is available besides true and false.
        /// </summary>
        public bool? FRevDefault { get; set; }
        public bool? FRevMrpDefault { get; set; }
        public bool FIgnoreProperties { get; set; }
        public bool FPropExactlyMatch { get; set; }
        public bool FPropLinkAnd { get; set; }
        public bool FTPPRtgAnd { get; set; }
        public bool FTPPOprAnd { get; set; }
        public BulkChangeRevisionStatus FTItmRevStatus { get; set; }
        public BulkChangeRevisionStatus FTCpRevStatus { get; set; }
        public BulkChangeRevisionStatus FTScRevStatus { get; set; }
        public bool FTItemsAnd { get; set; }
        public bool FTCoproductsAnd { get; set; }
        public bool FTItemsProdProcesAnd { get; set; }

        /// <summary>
        /// No list here has an initializer, so this and the other filter lists stay null until the
        /// caller sets them.
        /// </summary>
        public List<BCItmProperty> FilterProperties { get; set; }
        public List<string> FilterItems { get; set; }
        public List<string> FilterCoproducts { get; set; }
        public List<string> FilterScraps { get; set; }
        public List<string> FilterRoutings { get; set; }
        public List<string> FilterOperations { get; set; }
        public List<string> FilterResources { get; set; }

        public class BCItmProperty
        {
            public string PropertyCode { get; set; }
            public bool Selected { get; set; }
        }
    }
}
