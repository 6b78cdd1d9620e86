/*
 * Groups UDFItem objects in a string-keyed dictionary and exposes them three ways: the dictionary
 * itself, a list of its values, and four fixed slots, Item1 to Item4. InitItems rebuilds the slots
 * and the list from the dictionary. After entries are added or the dictionary is replaced,
 * InitItems must be called again, or Item1 to Item4 and Items keep showing the old content. Clone
 * and CloneWithSetValues copy each entry into a fresh instance and then call InitItems to rebuild
 * those views.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class UDFITems : ICloneable
    {
        private UDFItem _Item1;

        public UDFItem Item1
        {
            get { return _Item1; }
            set { _Item1 = value; }
        }

        private UDFItem _Item2;

        public UDFItem Item2
        {
            get { return _Item2; }
            set { _Item2 = value; }
        }

        private UDFItem _Item3;

        public UDFItem Item3
        {
            get { return _Item3; }
            set { _Item3 = value; }
        }

        private UDFItem _Item4;

        public UDFItem Item4
        {
            get { return _Item4; }
            set { _Item4 = value; }
        }

        public UDFITems()
        {
            UdfItems = new Dictionary<string, UDFItem>();
            // The dictionary is still empty here, so InitItems leaves Item1 to Item4 null and sets
            // Items to an empty list.
            InitItems();
        }

        private Dictionary<string, UDFItem> UdfItems;

        public Dictionary<string, UDFItem> UDFItems
        {
            get { return UdfItems; }
            set { UdfItems = value; }
        }

        public List<UDFItem> Items { get; set; }

        /// <summary>
        /// Returns the entry for name, or null when the key is absent, instead of throwing as the
        /// dictionary indexer would.
        /// </summary>
        private UDFItem Item(string name)
        {
            if (UdfItems.ContainsKey(name))
                return UdfItems[name];
            return null;
        }

        public void InitItems()
        {
            // Slots are filled in the dictionary's key enumeration order. With five keys, the
            // fifth is reachable only through UDFItems and Items. Slots beyond the key count are
            // not reset, so they keep whatever they held before.
            string[] keys = UDFItems.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                if (i == 0)
                {
                    this.Item1 = UDFItems[keys[i]];
                    continue;
                }

                if (i == 1)
                {
                    this.Item2 = UDFItems[keys[i]];
                    continue;
                }

                if (i == 2)
                {
                    this.Item3 = UDFItems[keys[i]];
                    continue;
                }

                if (i == 3)
                {
                    this.Item4 = UDFItems[keys[i]];
                    continue;
                }
            }

            // Items is a new list built at this moment, so later dictionary changes don't show in
            // it until InitItems runs again.
            this.Items = this.UDFItems.Values.ToList();
        }

        public object Clone()
        {
            var newItem = new UDFITems();

            foreach (var item in this.UDFItems)
            {
                // Each entry goes through UDFItem.Clone, so the copy's Value is reset to its
                // default rather than keeping the current value.
                newItem.UDFItems.Add(item.Key, (item.Value.Clone() as UDFItem));
            }

            newItem.InitItems();
            return newItem;
        }

        public object CloneWithSetValues()
        {
            var newItem = new UDFITems();

            foreach (var item in this.UDFItems)
            {
                // Unlike Clone, each copied entry keeps its current Value.
                newItem.UDFItems.Add(item.Key, (item.Value.CloneWithSetValues() as UDFItem));
            }

            newItem.InitItems();
            return newItem;
        }
    }
}
