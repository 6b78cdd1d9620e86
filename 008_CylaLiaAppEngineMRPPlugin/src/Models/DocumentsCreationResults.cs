using System.Collections.Generic;

namespace CylaLia.AppEngine.MRPPlugin.Models.CreatedDocuments
{
    /// <summary>
    /// A document created from order recommendations: its type (object code), DocEntry, number, series and partner.
    /// </summary>
    public class CreatedDocument
    {
        public string DocType { get; set; }
        public int DocId { get; set; }
        public string DocNum { get; set; }
        public int Series { get; set; }
        public string CardCode { get; set; }
        /// <summary>The recommendation lines (line number → recommendation code) the document came from.</summary>
        public Dictionary<int, string> Recommendations { get; set; } = new Dictionary<int, string>();
    }

    /// <summary>A recommendation line that could not be saved, with the reason.</summary>
    public class FailedRecommendation
    {
        public int LineNum { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// The outcome of saving order recommendations: the documents created (one per document, with every line it came
    /// from) and the lines that failed.
    /// </summary>
    public class DocumentsCreationResults
    {
        public List<CreatedDocument> CreatedDocuments { get; set; } = new List<CreatedDocument>();
        public List<FailedRecommendation> Failures { get; set; } = new List<FailedRecommendation>();

        public void AddSuccess(CreatedDocument document, Dictionary<int, string> recommendations)
        {
            var known = CreatedDocuments.Find(d => d.DocType == document.DocType && d.DocId == document.DocId);
            if (known == null)
            {
                CreatedDocuments.Add(document);
                known = document;
            }
            foreach (var line in recommendations)
                known.Recommendations[line.Key] = line.Value;
        }

        public void AddFailure(int lineNum, string code, string message)
        {
            Failures.Add(new FailedRecommendation { LineNum = lineNum, Code = code, Message = message });
        }
    }
}
