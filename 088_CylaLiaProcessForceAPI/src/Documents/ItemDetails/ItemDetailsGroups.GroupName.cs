/*
 * Looks up a group's name from its group code and makes the group rows enumerable through a
 * child-bean enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups, IUDOChildBean, IEnumerable<IItemDetailsGroups>
    {
        public string GetGroupName()
        {
            // Null or empty codes return an empty string without calling the lookup.
            return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemGroupName(Token, U_GrpCode);
        }

        public IEnumerator<IItemDetailsGroups> GetEnumerator()
        {
            return new ChildBeansEnum<IItemDetailsGroups>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Delegates so both enumeration forms share one enumerator.
            return GetEnumerator();
        }
    }
}
