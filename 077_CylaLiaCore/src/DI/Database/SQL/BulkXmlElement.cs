/*
 * Builds an XML document for one record: the record's own row elements go directly under a root
 * named by HeaderObject, and each attached child collection becomes a wrapper element that holds
 * its entries. Children are added through AddChild before GetxDocument is called, and the struct
 * only pairs a collection name with its element array.
 */
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CylaLia.Core.DI.Database.SQL
{
    [Log("extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class BulkXmlElement
    {
        public BulkXmlElement(string row_key, XElement row, string headerObject)
        {
            this.Key = row_key;
            this.Row = row;
            this.HeaderObject = headerObject;
            this.children = new List<BulkXmlChildElement>();
        }

        public string Key { get; }
        public XElement Row { get; }

        public void AddChild(BulkXmlChildElement element)
        {
            children.Add(element);
        }

        public List<BulkXmlChildElement> children { get; }
        public string HeaderObject { get; }

        /// <summary>
        /// Each call builds a new document, but the renaming loop changes the child XElement
        /// objects themselves, so those arrays keep the new names afterwards.
        /// </summary>
        public XDocument GetxDocument()
        {
            XDocument xDocument = new XDocument();
            var root = new XElement(HeaderObject);
            xDocument.Add(root);


            root.Add(Row.Elements());
            foreach (var child in children)
            {

                // For a child named Line, the wrapper is LineCollection and each entry is renamed
                // Line.
                var childNode = new XElement($"{ child.Name }Collection");
                foreach (var element in child.Elements)
                {
                    element.Name = child.Name;
                }
                childNode.Add(child.Elements);
                root.Add(childNode);

            }
            return xDocument;
        }
    }

    [Log("extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public struct BulkXmlChildElement
    {
        public string Name { get; }
        public XElement[] Elements { get; }

        public BulkXmlChildElement(string collectionName, XElement[] elements)
        {
            this.Name = collectionName;
            Elements = elements;
        }
    }
}
