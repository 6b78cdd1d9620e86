    /*
     * Lets a list of sub-item containers serve as a data-binding source. The list reports one
     * string-typed column per property in its first element, and each column's descriptor reads
     * and writes that named entry through the container's indexer. Clone builds a new list holding
     * a clone of each element.
     */
    using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class SubBusinessItemContainers : List<SubBusinessItemContainer>, ITypedList, ICloneable
    {
        /// <summary>
        /// Columns come only from element 0, so a property found only in later elements gets no
        /// column, and an empty list yields an empty read-only collection. Any non-empty accessor
        /// path throws.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                List<PropertyDescriptor> result = new List<PropertyDescriptor>();
                if (Count > 0)
                {
                    var firstObject = this[0];
                    foreach (BusinessProperty prop in firstObject.Properties)
                    {
                        result.Add(new SubBusinessItemContainerPropertyDescriptor(prop.Name));
                    }
                }
                return new PropertyDescriptorCollection(result.ToArray(), true);
            }
            else
                throw new NotImplementedException("Relations not implemented");
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            throw new NotImplementedException();
        }

        public object Clone()
        {
            var result = new SubBusinessItemContainers();
            result.AddRange(this.Select(p => p.Clone() as SubBusinessItemContainer));
            return result;
        }
    }

    public class SubBusinessItemContainerPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// No attributes are passed, and the descriptor's name doubles as the key into the
        /// container's property bag.
        /// </summary>
        public SubBusinessItemContainerPropertyDescriptor(string name) : base(name, null)
        {
        }

        public override object GetValue(object component)
        {
            return (component as SubBusinessItemContainer)[Name];
        }

        public override void SetValue(object component, object value)
        {
            (component as SubBusinessItemContainer)[Name] = value;
        }

        public override void ResetValue(object component)
        {
            (component as SubBusinessItemContainer)[Name] = null;
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override bool ShouldSerializeValue(object component)
        {
            // ResetValue stores null, which this then reports as nothing to serialize.
            return (component as SubBusinessItemContainer)[Name] != null;
        }

        /// <summary>
        /// Every column reports string, whatever type is actually stored under the key.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(SubBusinessItemContainer);
            }
        }
    }
}
