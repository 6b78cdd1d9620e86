/*
 * Stores comparable entries twice: a List<T> in insertion order and a linked list kept in
 * ascending CompareTo order as each entry arrives. Add feeds both, while AddObsolete feeds only
 * ObsoleteList, which is never rebuilt. SortEntities sorts Items in place and replaces List with a
 * fresh copy, so nodes taken from the old List no longer belong to it.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Collections
{
    public class SDQueue<T> where T : IComparable
    {
        public List<T> Items { get; private set; }

        public SDQueue()
        {
            this.Items = new List<T>();
            List = new LinkedList<T>();
            ObsoleteList = new LinkedList<T>();
        }
        [Log("detailed")]
        internal void OnEntityChanged(T entry)
        {
           
            // A changed entry may now sit out of order in List, so every entry is re-sorted
            // instead of moving one node.
            SortEntities();
         
           
        }
        [Log("extreeme")]
        public void Add(T entry)
        {
          
            Items.Add(entry);
            AddListInternal(entry);       
           
        }
        [Log("extreeme")]
        public void AddObsolete(T entry)
        {
          
            AddListInternalOboslete(entry);          
        }
        private void AddListInternalOboslete(T entry)
        {
            var itemNode = ObsoleteList.First;

            if (itemNode == null)
            {
                ObsoleteList.AddFirst(entry);
                return;
            }

            var inserted = false;

            while (itemNode != null)
            {
                // Same ordered insertion as AddListInternal, applied only to ObsoleteList.
                if (itemNode.Value.CompareTo(entry) > 0)
                {
                    ObsoleteList.AddBefore(itemNode, entry);
                    inserted = true;
                    break;
                }

                itemNode = itemNode.Next;
            }

            if (!inserted)
            {
                ObsoleteList.AddLast(entry);
            }
        }

        private void AddListInternal(T entry)
        {
            var itemNode = List.First;

            if (itemNode == null)
            {
                List.AddFirst(entry);
                return;
            }

            var inserted = false;

            while (itemNode != null)
            {
                // Inserting before the first greater node puts an equal value after the existing
                // ones, and each insert scans the list from the start.
                if (itemNode.Value.CompareTo(entry) > 0)
                {
                    List.AddBefore(itemNode, entry);
                    inserted = true;
                    break;
                }

                itemNode = itemNode.Next;
            }

            if (!inserted)
            {
                List.AddLast(entry);
            }
        }

        public LinkedList<T> List { get; private set; }    
        public LinkedList<T> ObsoleteList { get; private set; }
        [Log("extreeme")]
        public LinkedList<T> BuildSubList(Predicate<T> predicate)
        {
            var result = new LinkedList<T>();

            foreach (var item in List)
            {
                if (predicate(item))
                {
                    // The result keeps List's ascending order and owns its own nodes.
                    result.AddLast(new LinkedListNode<T>(item));
                }
            }

            return result;
        }
        [Log("extreeme")]
        public void SortEntities()
        {
            // List<T>.Sort is not stable, so entries that compare equal may change their relative
            // order.
            Items.Sort();
            List = new LinkedList<T>(Items);           
        }
        [Log("detailed")]
        internal void AddRange(List<T> results)
        {

            foreach (var item in results)
            {
                // Each item is placed in sorted position one at a time.
                this.Add(item);
            }
        }
    }
}
