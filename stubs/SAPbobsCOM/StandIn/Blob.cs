// Stand-in for SAP Business One's DI API (SAPbobsCOM): CompanyService.GetBlob, a binary field of one
// row of a company table (e.g. a Crystal layout, RDOC.Template by DocCode) as base64 text, the row
// found by the params' key segments (column name and value).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SAPbobsCOM
{
    public partial class CompanyService
    {
        public Blob GetBlob(BlobParams pIBlobParams)
        {
            var db = company.Database;
            var table = pIBlobParams.Table ?? "";
            var field = db.Column(table, pIBlobParams.Field ?? "");
            if (field == null) throw CompanyDatabase.Error("Invalid table or field: " + table + "." + pIBlobParams.Field, -1);
            var segments = ((BlobTableKeySegmentsObject)pIBlobParams.BlobTableKeySegments).Segments;
            if (segments.Count == 0) throw CompanyDatabase.Error("No key segments given", -1);
            var where = new List<string>();
            foreach (var s in segments)
            {
                var column = db.Column(table, s.Name ?? "");
                if (column == null) throw CompanyDatabase.Error("Invalid key segment: " + s.Name, -1);
                where.Add($"{CompanyDatabase.Q(column)}::text = @p{where.Count}");
            }
            var rows = db.Query($"SELECT {CompanyDatabase.Q(field)} FROM {CompanyDatabase.Q(table)} WHERE " + string.Join(" AND ", where),
                                segments.Select(s => (object)(s.Value ?? "")).ToArray()).Rows;
            if (rows.Count == 0) throw CompanyDatabase.Error("No matching records found", -2028);
            var value = rows[0][0];
            var bytes = value is byte[] b ? b : System.Text.Encoding.UTF8.GetBytes(value is DBNull ? "" : Convert.ToString(value));
            return new BlobObject { Content = Convert.ToBase64String(bytes) };
        }
    }

    public partial class BlobTableKeySegmentsObject : StandInObject
    {
        internal readonly List<BlobTableKeySegmentObject> Segments = new List<BlobTableKeySegmentObject>();

        public int Count => Segments.Count;

        public BlobTableKeySegment Item(object vtIndex) => Segments[Convert.ToInt32(vtIndex)];

        public BlobTableKeySegment Add()
        {
            var segment = new BlobTableKeySegmentObject();
            Segments.Add(segment);
            return segment;
        }

        public IEnumerator GetEnumerator() => Segments.GetEnumerator();
    }

    public partial class BlobParamsObject
    {
        private readonly BlobTableKeySegmentsObject segments = new BlobTableKeySegmentsObject();

        public BlobTableKeySegments BlobTableKeySegments => segments;
    }
}
