/*
 * Pairs a string Id with a list of property containers. Clone copies the item and gives the copy
 * its own list of individually cloned containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class SubBusinessItem : ICloneable
    {
        public SubBusinessItem()
        {
            Properties = new SubBusinessItemContainers();
            Id = "";
        }

        public string Id { get; set; }

        public SubBusinessItemContainers Properties { get; set; }

        public object Clone()
        {
            var NewItem = MemberwiseClone() as SubBusinessItem;
            // If Properties is null, the copy keeps null from MemberwiseClone.
            if (Properties != null)
            {
                // Select is lazy; the element clones are created when AddRange enumerates them.
                var oClonedProperties = Properties.Select(p => p.Clone() as SubBusinessItemContainer);
                NewItem.Properties = new SubBusinessItemContainers();
                NewItem.Properties.AddRange(oClonedProperties);
            }

            return NewItem;

        }
    }
}
