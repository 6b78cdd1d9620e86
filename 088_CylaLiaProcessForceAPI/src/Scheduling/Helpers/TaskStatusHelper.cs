/*
 * Carries task status rows per manufacturing order for scheduling: DocEntry, line number,
 * quantity, status code and earliest start. Instances come only from two static factories. One
 * fills a list from a scheduling query over several order keys. The other builds a default entry
 * from a single order without querying.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.ProcessForce.API.Scheduling.Helpers
{
    [Log("extreeme")]
    public class TaskStatusHelper
    {
        private TaskStatusHelper() { }

        public int DocEntry { get; private set; }
        public int LineNum { get; private set; }

        public double Quantity { get; private set; }
        public int TaskStatus { get; private set; }

        public DateTime MinStart { get; private set; }

        public static List<TaskStatusHelper> GetTaskStatusForMors(string Token, IEnumerable<int> keys)
        {
            var result = new List<TaskStatusHelper>();

            // An empty key set returns an empty list and skips the query.
            if (!keys.Any()) return result;


            // The using block disposes the record set once all rows are read. Each pass copies the
            // current row's columns, then MoveNext advances, so RecordCount bounds the loop.
            using (var recordSet = Query.SchedulingQueries.GetTaskStatusForMors(Token, keys))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    int DocEntry = recordSet.Fields.Item("DocEntry").Value;
                    int TaskStatus = recordSet.Fields.Item("TaskStatus").Value;
                    double Quantity = recordSet.Fields.Item("Qty").Value;
                    int LineNum = recordSet.Fields.Item("U_LineNum").Value;
                    DateTime MinDate = recordSet.Fields.Item("MinStart").Value;
                    result.Add(new TaskStatusHelper
                    {
                        DocEntry = DocEntry,
                        TaskStatus = TaskStatus,
                        Quantity = Quantity,
                        MinStart = MinDate,
                        LineNum = LineNum
                    });
                    recordSet.MoveNext();
                }
            }
            return result;
        }

        public static TaskStatusHelper MakeTaskStatusObjectFromSingleMOR(string Token, IManufacturingOrder mor)
        {
            return new TaskStatusHelper
            {
                DocEntry = mor.DocEntry,
                TaskStatus = 1,
                Quantity = mor.U_Quantity,
                MinStart = DateTime.MinValue,
                LineNum = 0
            };
        }
    }
}
