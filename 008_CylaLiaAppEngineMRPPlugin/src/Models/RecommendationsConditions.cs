using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MRPPlugin.Models.RecommendationsConditions
{
    /// <summary>
    /// The filter of the order recommendations of a scenario; each blank value, empty list or null bound is skipped.
    /// </summary>
    public class RecommendationsConditions
    {
        public string ScenarioCode { get; set; }
        public string RunId { get; set; }
        /// <summary>
        /// Lists stay null unless they are set; an empty list is skipped the same way.
        /// </summary>
        public List<string> RecommendationStatuses { get; set; }
        public List<string> DocumentType { get; set; }
        public List<string> Projects { get; set; }
        public List<string> Classifications { get; set; }
        public List<string> OcrCode { get; set; }
        public List<string> OcrCode2 { get; set; }
        public List<string> OcrCode3 { get; set; }
        public List<string> OcrCode4 { get; set; }
        public List<string> OcrCode5 { get; set; }
        public string ItemCodeFrom { get; set; }
        public string ItemCodeTo { get; set; }
        public DateTime? DueDateFrom { get; set; }
        public DateTime? DueDateTo { get; set; }
        public DateTime? ReleaseFrom { get; set; }
        public DateTime? ReleaseTo { get; set; }
        /// <summary>
        /// Plain bools default to false when the request leaves them out.
        /// </summary>
        public bool SelectedItemsOnly { get; set; }
        public bool FutureRecommendations { get; set; }
        public bool FromPlannedStock { get; set; }
        public bool VendorFilterEnabled { get; set; }
        public string CardCodeFrom { get; set; }
        public string CardCodeTo { get; set; }
        public List<string> BPGroup { get; set; }
        public bool IgnoreProperties { get; set; }
        public bool PropertiesExactlyMatch { get; set; }
        public bool PropertiesLinkAnd { get; set; }
        public List<ItemProperty> ItemProperties { get; set; }
        public bool BPIgnoreProperties { get; set; }
        public List<BPProperty> BPProperties { get; set; }

        /// <summary>
        /// An item property with its selection flag, as listed in ItemProperties.
        /// </summary>
        public class ItemProperty
        {
            public string ItmsTypCod { get; set; }
            public bool Selected { get; set; }
        }

        /// <summary>
        /// A business partner group with its selection flag, as listed in BPProperties.
        /// </summary>
        public class BPProperty
        {
            public string GroupCode { get; set; }
            public bool Selected { get; set; }
        }
    }
}
