/*
 * Holds header values for a record whose Object is "CT_PF_ItemCosting", plus two keys computed on
 * each read from the item, revision and cost category codes. The constructor needs a token because
 * it fetches the company date and time with it and stamps both the create and update fields.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class HeaderEntry
    {
        /// <summary>
        /// Joins the three codes with no separator; for example, "ITM1", "R2" and "C" give
        /// "ITM1R2C".
        /// </summary>
        public string UniqueId { get { return string.Format("{0}{1}{2}", U_ItemCode, U_RevCode, U_CostCategoryCode); } }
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
        public Int16 CreateTime { get; set; }
        public DateTime UpdateDate { get; set; }
        public Int16 UpdateTime { get; set; }
        public string DataSource { get; set; }

        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }
        public string U_ItemCode { get; set; }
        public string U_RevCode { get; set; }
        public string U_CostCategoryCode { get; set; }
        public string U_Sorting
        {
            get
            {
                // Each code is right-padded with spaces to a fixed width of 50, 20 and 3, so the
                // result is 73 characters and each part sits at a fixed position; for example,
                // "A1" becomes "A1" plus 48 spaces. A code longer than its width throws
                // ArgumentOutOfRangeException, and a null code throws NullReferenceException.
                string itemCode = string.Format("{0}{1}", U_ItemCode, new string(' ', (50 - U_ItemCode.Length)));
                string revCode = string.Format("{0}{1}", U_RevCode, new string(' ', (20 - U_RevCode.Length)));
                string costCategoryCode = string.Format("{0}{1}", U_CostCategoryCode, new string(' ', (3 - U_CostCategoryCode.Length)));
                return string.Format("{0}{1}{2}", itemCode, revCode, costCategoryCode);
            }
        }
        public double U_OptCostBatchSize { get; set; }
        public string U_SavedCostedBomConf { get; set; }

        public HeaderEntry(string token)
        {
            DateTime date = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDateTime(token);
            // The time is stored as hour*100 + minute, so 14:05 becomes 1405; the largest value,
            // 2359, fits in Int16.
            Int16 time = Convert.ToInt16(date.Hour * 100 + date.Minute);
            var justDate = date.Date;

            Delete = false;
            Code = "";
            Name = "";
            DocEntry = 0;
            Canceled = "N";
            Object = "CT_PF_ItemCosting";
            UserSign = 0;
            Transfered = "N";
            CreateDate = justDate;
            CreateTime = time;
            UpdateDate = justDate;
            UpdateTime = time;
            DataSource = "O";

            U_PFVersion = "";
            U_PFDBVersion = "";
            U_ItemCode = "";
            U_RevCode = "";
            U_CostCategoryCode = "";
            U_OptCostBatchSize = 0;
            U_SavedCostedBomConf = "";
        }
    }
}
