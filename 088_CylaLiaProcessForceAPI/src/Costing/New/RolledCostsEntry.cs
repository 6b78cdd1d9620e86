/*
 * Holds one stored rolled-cost record: its keys (Code, LineId, U_LineNum, Object, LogInst), a use
 * flag, routing and warehouse codes, and the same ATL, LL, CA and TC cost groups and item fixed
 * and variable figures as CostRolledRow. It has no logic, so nothing here keeps a total equal to
 * its parts or checks any value. Because it implements IRolledPrice, it can be given to
 * CostRolledRow.SetBasePrice as the price that row's Calculate uses.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
    public class RolledCostsEntry : IRolledCostsEntry, IRolledPrice
    {
        /// <summary>
        /// Unlike in CostRolledRow, the string properties here have no initializer and start as
        /// null.
        /// </summary>
        public string Code { get; set; }

        public int LineId { get; set; }

        public int U_LineNum
        {
            get;
            set;
        }

        public string Object
        {
            get;
            set;
        }

        public int LogInst
        {
            get;
            set;
        }

        public bool U_Use
        {
            get;
            set;
        }

        public string U_RtgCode
        {
            get;
            set;
        }

        public string U_WhsCode
        {
            get;
            set;
        }

        public decimal ATLMaterial
        {
            get;
            set;
        }

        public decimal ATLResources
        {
            get;
            set;
        }

        public decimal ATLFixOH
        {
            get;
            set;
        }

        public decimal ATLVarOH
        {
            get;
            set;
        }

        /// <summary>
        /// This is set directly, like the component fields, and is not derived here from
        /// ATLMaterial through ATLVarOH, so whoever fills the entry must set it too.
        /// </summary>
        public decimal ATLTotal
        {
            get;
            set;
        }

        public decimal LLMaterial
        {
            get;
            set;
        }

        public decimal LLResources
        {
            get;
            set;
        }

        public decimal LLFixOH
        {
            get;
            set;
        }

        public decimal LLVarOH
        {
            get;
            set;
        }

        public decimal LLTotal
        {
            get;
            set;
        }

        public decimal CAMaterial
        {
            get;
            set;
        }

        public decimal CAResources
        {
            get;
            set;
        }

        public decimal CAFixOH
        {
            get;
            set;
        }

        public decimal CAVarOH
        {
            get;
            set;
        }

        public decimal CATotal
        {
            get;
            set;
        }

        public decimal TCMaterial
        {
            get;
            set;
        }

        public decimal TCResources
        {
            get;
            set;
        }

        public decimal TCFixOH
        {
            get;
            set;
        }

        public decimal TCVarOH
        {
            get;
            set;
        }

        public decimal TCTotal
        {
            get;
            set;
        }
        /// <summary>
        /// The two item figures are plain values that this class never uses in any cost group.
        /// </summary>
        public decimal ItemFixed { get; set; }
        public decimal ItemVariable { get; set; }
    }
}
