/*
 * Maps pass/fail outcomes to row background colors and loads serial number rows for an item into
 * lists of SerialNumberData. Both loaders follow the same path: run a query that returns a
 * recordset, walk it row by row with MoveNext, and copy named fields into a new SerialNumberData
 * per row. The recordset is disposed in a finally block, so it is released on the early empty
 * return, the normal return and any exception.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries.ItemDetails;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    partial class QualityControlTools
    {
        /// <summary>
        /// Row background colors; GetRowBackColor picks one of the first four from a PassFailType.
        /// </summary>
        public const int PassedColor = 0xA3FAC6;
        public const int FailedColor = 0x8396F1;
        public const int ToBeDeterminedColor = 0x70F5FF;
        public const int NotAffect = 0xF5F5F5;
        public const int LastRowColor = 0xFAFAFA;

        /// <summary>
        /// The table of the test protocols.
        /// </summary>
        public const string TestProtocolTable = "@CT_PF_OTCL";

        public const int ActiveColumnFontColor = 0x000000;
        public const int NotActiveColumnFontColor = 0xc8c8c8;
        /// <summary>
        /// Passed, Failed and NotAffect have their own colors; any other value, including enum
        /// members added later, falls to ToBeDeterminedColor.
        /// </summary>
        public static int GetRowBackColor(PassFailType valuePassFail)
        {
            switch (valuePassFail)
            {
                case PassFailType.Passed:
                    return PassedColor;
                case PassFailType.Failed:
                    return FailedColor;
                case PassFailType.NotAffect:
                    return NotAffect;
                default:
                    return ToBeDeterminedColor;
            }
        }
        public static List<SerialNumberData> GetSerialNumbersData(string token, string itemCode, List<int> systemNumbers = null)
        {

            // Declared outside the try so the finally block can dispose it; it stays null if the
            // query itself throws, which the null check covers.
            CylaLia.Core.DI.Database.CTRecordset recordSet = null;
            try
            {
                recordSet = new QualityControlBaseQueries().GetQualityControlTestSerialUserDataSources(token, itemCode, systemNumbers);

                var loadedData = new List<SerialNumberData>();

                // With no rows an empty list is returned; the finally block still disposes the
                // recordset.
                if (recordSet.RecordCount == 0)
                {
                    return loadedData;
                }

                var rCount = recordSet.RecordCount;
                // Each pass reads the current row's fields before MoveNext advances, so exactly
                // RecordCount rows are copied in query order.
                for (var i = 0; i < rCount; i++)
                {
                    var item = new SerialNumberData
                    {
                        SystemNumber = recordSet.Fields.Item("SysSerial").Value,
                        BatchId = recordSet.Fields.Item("BatchId").Value,
                        InternalNumber = recordSet.Fields.Item("IntrSerial").Value,
                        SupplementalNumber = recordSet.Fields.Item("SuppSerial").Value
                    };

                    loadedData.Add(item);
                    recordSet.MoveNext();
                }

                return loadedData;
            }
            finally
            {
                // Runs on every exit path, including the empty-result return.
                if (recordSet != null)
                {
                    recordSet.Dispose();
                }

            }

        }

        /// <summary>
        /// Same flow as GetSerialNumbersData, but rows come from the pick receipt query for
        /// docEntry and SystemNumber is never set, so it keeps its default value.
        /// </summary>
        public static List<SerialNumberData> GetSerialNumbersDataPickReceipt(string token, string itemCode, int docEntry)
        {

            CylaLia.Core.DI.Database.CTRecordset recordSet = null;
            try
            {
                recordSet = new ItemDetailsBaseQuerties().GetSerialDataPickReceipt(token, itemCode, docEntry);



                if (recordSet.RecordCount == 0)
                {
                    return new List<SerialNumberData>(1);
                }

                var rCount = recordSet.RecordCount;
                // Capacity 1 is only the starting size; the list grows as rows are added.
                var loadedData = new List<SerialNumberData>(1);
                for (var i = 0; i < rCount; i++)
                {
                    var item = new SerialNumberData
                    {
                        BatchId = recordSet.Fields.Item("U_SnMnfNumber").Value,
                        InternalNumber = recordSet.Fields.Item("U_SnDistNumber").Value,
                        SupplementalNumber = recordSet.Fields.Item("U_SnLotNumber").Value
                    };

                    loadedData.Add(item);
                    recordSet.MoveNext();
                }


                return loadedData;
            }
            finally
            {
                if (recordSet != null)
                {
                    recordSet.Dispose();
                }

            }

        }
    }

}
