/*
 * Plain data shapes for a saved filter: FilterCollection ties a model name to a list of FilterElem
 * entries, each pairing a name with a value. Neither class raises change notifications, and
 * Parameters stays null until a list is assigned.
 */
using System.Collections.Generic;

namespace CylaLia.PDC.Data.Model
{
    public class FilterCollection
    {
        private string _ModelName;
        private List<FilterElem> _Paremeters;
        public string ModelName
        {
            get
            {
                return _ModelName;
            }
            set
            {
                _ModelName = value;
            }
        }
        public List<FilterElem> Parameters
        {
            get
            {
                return _Paremeters;
            }

            set
            {
                _Paremeters = value;
            }
        }
    }

    public class FilterElem
    {
        private string _Name;
        /// <summary>
        /// Stored as object, so any value type is boxed and readers must cast it back to the type
        /// they expect.
        /// </summary>
        private object _value;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
