/*
 * Identifies one batch by item code, system number and GUID, and holds its detail and tree
 * results, which BatchDetailsAnalysis merges.
 */
using System;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class BatchDetailsPosition
    {
        public String ItemCode { get; set; }
        public String SysNumber { get; set; }
        public String GUID { get; set; }

        public BatchDetailsModel Results;
        public BatchTreeModel TreeResults;

        public BatchDetailsPosition()
        {
        }
    }
}
