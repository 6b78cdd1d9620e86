/*
 * Builds per-type lookup tables of quality-control child data sources for a token, and resolves
 * the additional-details table code for a batch. GetChildUserDataSources runs one query. When that
 * query returns rows, it seeds six type buckets, each holding a placeholder under the empty-string
 * key. It then walks the recordset forward and files each row into a bucket by its two-letter type
 * code, keyed by the row's Code. GetAdditionalBatchDetailsCode returns an empty string when the
 * item or batch is missing, and otherwise delegates to ItemUtils.
 */
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    partial class QualityControlTools
    {
        public static Dictionary<UserDataSourceType, Dictionary<string, UserDataSourceData>> GetChildUserDataSources(string token)
        {
            // The using block disposes the query result on both return paths, including the early
            // return for an empty result.
            using (var result = new Queries.QualityControl.QualityControlBaseQueries().GetQualityControlTestChildUserDataSources(token))
            {
                if (result.RecordCount == 0)
                {
                    // With no rows, the dictionary is empty and has none of the six buckets, so
                    // indexing it by any type throws KeyNotFoundException.
                    return new Dictionary<UserDataSourceType, Dictionary<string, UserDataSourceData>>(1);
                }
                else
                {
                    // The capacity argument is only an initial size hint; the dictionary grows to
                    // hold all six buckets.
                    var toReturn = new Dictionary<UserDataSourceType, Dictionary<string, UserDataSourceData>>(1);
                    toReturn.Add(UserDataSourceType.TestProperty, new Dictionary<string, UserDataSourceData>(1));
                    // Every bucket starts with a default entry under the empty-string key. Adding
                    // a row whose Code is empty, or a Code repeated within the same type,
                    // therefore makes Add throw ArgumentException.
                    toReturn[UserDataSourceType.TestProperty].Add("", new UserDataSourceData());

                    toReturn.Add(UserDataSourceType.Reason, new Dictionary<string, UserDataSourceData>(1));
                    toReturn[UserDataSourceType.Reason].Add("", new UserDataSourceData());

                    toReturn.Add(UserDataSourceType.Word, new Dictionary<string, UserDataSourceData>(1));
                    toReturn[UserDataSourceType.Word].Add("", new UserDataSourceData());

                    toReturn.Add(UserDataSourceType.ItemProperty, new Dictionary<string, UserDataSourceData>(1));
                    toReturn[UserDataSourceType.ItemProperty].Add("", new UserDataSourceData());

                    toReturn.Add(UserDataSourceType.Defect, new Dictionary<string, UserDataSourceData>(1));
                    toReturn[UserDataSourceType.Defect].Add("", new UserDataSourceData());

                    toReturn.Add(UserDataSourceType.ItemOrResource, new Dictionary<string, UserDataSourceData>(1));
                    toReturn[UserDataSourceType.ItemOrResource].Add("", new UserDataSourceData());
                    // The loop runs RecordCount times and reads the current row on each pass,
                    // relying on MoveNext at the end of the body to advance the cursor.
                    for(int i = 0; i < result.RecordCount; i++)
                    {
                        string Type = result.Fields.Item("Type").Value;
                        string Code = result.Fields.Item("Code").Value;
                        string Name = result.Fields.Item("Name").Value;
                        string TableCode = result.Fields.Item("TableCode").Value;
                        string Additional1 = result.Fields.Item("Additional1").Value.ToString();
                        string Additional2 = result.Fields.Item("Additional2").Value.ToString();
                        string Additional3 = result.Fields.Item("Additional3").Value.ToString();
                        // A row whose Type matches none of the six codes adds nothing, but it
                        // still falls through to MoveNext, so the loop keeps going.
                        switch (Type)
                        {
                            case "TP":
                                toReturn[UserDataSourceType.TestProperty].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.TestProperty, Code = Code, Name = result.Fields.Item("Name").Value, TableCode = result.Fields.Item("TableCode").Value });
                                break;
                            case "RS":
                                toReturn[UserDataSourceType.Reason].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.Reason, Code = Code, Name = result.Fields.Item("Name").Value, TableCode = result.Fields.Item("TableCode").Value });
                                break;
                            case "WR":
                                toReturn[UserDataSourceType.Word].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.Word, Code = Code, Name = result.Fields.Item("Name").Value, TableCode = result.Fields.Item("TableCode").Value });
                                break;
                            case "IP":
                                // Item-property rows are the only ones that carry all three
                                // Additional fields.
                                toReturn[UserDataSourceType.ItemProperty].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.ItemProperty, Code = Code, Name = result.Fields.Item("Name").Value, TableCode = result.Fields.Item("TableCode").Value, Additional1 = result.Fields.Item("Additional1").Value, Additional2 = result.Fields.Item("Additional2").Value, Additional3 = result.Fields.Item("Additional3").Value });
                                break;
                            case "DF":
                                toReturn[UserDataSourceType.Defect].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.Defect, Code = Code, Name = result.Fields.Item("Name").Value, TableCode = result.Fields.Item("TableCode").Value });
                                break;
                            case "IR":
                                // Item-or-resource rows set Name and Additional1 but no TableCode,
                                // so that property keeps its default value.
                                toReturn[UserDataSourceType.ItemOrResource].Add(Code, new UserDataSourceData() { Type = UserDataSourceType.ItemOrResource, Code = Code, Name = result.Fields.Item("Name").Value, Additional1 = result.Fields.Item("Additional1").Value });
                                break;
                        }
                        // Without this call, every pass would re-read the first row. For a
                        // single-type result, that would mean adding its Code twice and throwing.
                        result.MoveNext();
                    }
                    return toReturn;
                }
            }
        }

        public static string GetAdditionalBatchDetailsCode(string token, string itemCode, string batch)
        {
            // For example, itemCode "A1" with a null or empty batch returns "" without calling
            // ItemUtils.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(batch))
                return "";
            else
                return ProcessForce.API.Tools.ItemUtils.GetAdditionalBatchDetailsTableCode(token, itemCode, batch);
        }
    }
}
