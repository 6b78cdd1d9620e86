/*
 * Holds business items: BusinessItemPlaceholder wraps a list that starts empty, and
 * DoubleBusinessItem pairs two items in public To and From fields that stay null until assigned.
 */
using System.Collections.Generic;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.WebAPI.Model.Placeholders
{
    public class BusinessItemPlaceholder
    {
        public BusinessItemPlaceholder()
        {
            BusinessItems = new List<BusinessItem.BusinessItem>();
        }

        public List<BusinessItem.BusinessItem> BusinessItems { get; set; }
    }

    public class DoubleBusinessItem
    {
        public BusinessItem.BusinessItem To;
        public BusinessItem.BusinessItem From;
    }
}
