/*
 * A child bean whose filled-row check is decided by a predicate stored on its master bean.
 */
using System;

namespace CylaLia.Core2.Beans
{
    public class CustomChildBean : ChildBeans, IUDOChildBean
    {
        public CustomChildBean(ChildBeans master) : base(master)
        {
        }

        public CustomChildBean(bool isMaster, UDOBean master) : base(isMaster, master)
        {
        }

        public override void InitChild()
        {
            base.InitChild();
        }

        public Predicate<IUDOChildBean> Predicate { get; set; }

        public override bool IsRowFilled()
        {            
            var master = MasterBean as CustomChildBean;
            // Counts as filled when the master is not a CustomChildBean or has no predicate;
            // otherwise the master's predicate judges this row.
            var isFilled = master?.Predicate == null || master.Predicate.Invoke(this);            
            return isFilled;
        }
    }
}
