/*
 * Extends IUDOBean so a predicate can be attached per child table name.
 */
using System;

namespace CylaLia.Core2.Beans
{
    public interface ICustomBean:IUDOBean
    {
        void SetPredicate(string ChildTableName, Predicate<IUDOChildBean> predicate);
    }
}
