using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    class ResourceHeaderEntry
    {
        /// <summary>
        /// The codes are joined with no separator, so resource "R1" with category "AB" gives
        /// "R1AB".
        /// </summary>
        public string UniqueId { get => $"{U_RscCode}{U_CostCategoryCode}"; }
        public bool Delete { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int DocEntry { get; set; }
        public string Canceled { get; set; }
        public string Object { get; set; }
        public int LogInst { get; set; }
        public int UserSign { get; set; }
        public string Transfered { get; set; }
        public DateTime CreateDate { get; set; }
        public short CreateTime { get; set; }
        public DateTime UpdateDate { get; set; }
        public short UpdateTime { get; set; }
        public string DataSource { get; set; }
        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }
        public string U_RscCode { get; set; }
        public string U_CostCategoryCode { get; set; }
        public string U_Sorting
        {
            get
            {
                // Pads the resource code with spaces to 20 characters and the category to 3, for a
                // 23-character key that sorts by resource, then category. Example: "R1" and "AB"
                // give "R1", 18 spaces, "AB" and one space. A code longer than its width makes the
                // count negative and the string constructor throws. A null code throws before
                // that.
                var resourceCode = $"{U_RscCode}{new string(' ', 20 - U_RscCode.Length)}";
                var costCategoryCode = $"{U_CostCategoryCode}{new string(' ', 3 - U_CostCategoryCode.Length)}";
                return $"{resourceCode}{costCategoryCode}";
            }
        }

        public ResourceHeaderEntry()
        {
            // Read once so that the creation and update stamps match exactly.
            var now = DateTime.Now;
            // Encodes the time as HHMM, so 14:05 becomes 1405; the largest value, 2359, fits in a
            // short.
            var shortTime = Convert.ToInt16((now.Hour * 100) + now.Minute);

            Delete = false;
            Code = "";
            Name = "";
            DocEntry = 0;
            Canceled = "N";
            Object = "CT_PF_RscCost";
            UserSign = 0;
            Transfered = "N";
            CreateDate = now;
            CreateTime = shortTime;
            UpdateDate = now;
            UpdateTime = shortTime;
            DataSource = "O";
            U_PFVersion = "";
            U_PFDBVersion = "";
            U_RscCode = "";
            U_CostCategoryCode = "";
        }
    }
}
