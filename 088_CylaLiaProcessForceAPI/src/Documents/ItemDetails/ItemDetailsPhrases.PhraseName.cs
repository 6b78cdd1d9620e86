/*
 * Adds phrase-name lookup and enumeration to the item-details phrase collection.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System.Collections;
    using System.Collections.Generic;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.ItemPhrase;
    using static CylaLia.ProcessForce.API.Tools.ItemUtils;

    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
        /// <summary>
        /// Null or empty phrase code returns an empty string without any lookup.
        /// </summary>
        public string GetPhraseName() => string.IsNullOrEmpty(this.U_PhCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemPhraseName(this.Token, this.U_PhCode);

        /// <summary>
        /// ChildBeansEnum walks this collection; the non-generic enumerator below reuses it.
        /// </summary>
        public IEnumerator<IItemDetailsPhrases> GetEnumerator() => new ChildBeansEnum<IItemDetailsPhrases>(this);

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
