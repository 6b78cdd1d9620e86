/*
 * Gives the bean a field dictionary whose value-changing and value-changed events are re-raised
 * through the bean's own handlers, with the bean as sender. It also exposes the master bean,
 * clearing of the dictionary, and a U_LineNum property stored in the dictionary under the key
 * "U_LineNum".
 */
using System.Timers;
using CylaLia.Core2.Beans.Structures;
using PostSharp.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public FieldDictionary FieldDictionary
        {
            get { return _FieldDictionary; }
            set
            {
                if (value != null)
                {
                    // Assigning a non-null dictionary first detaches both handlers from the
                    // previous one, so the old dictionary stops reporting through this bean.
                    if (_FieldDictionary != null)
                    {
                        _FieldDictionary.ValueChanged -= new PropertyChangedEventHandler(_FieldDictionary_ValueChanged);
                        _FieldDictionary.ValueChanging -= new PropertyChangingEventHandler(_FieldDictionary_ValueChanging);
                    }
                }
                _FieldDictionary = value;
                if (_FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged += new PropertyChangedEventHandler(_FieldDictionary_ValueChanged);
                    _FieldDictionary.ValueChanging += new PropertyChangingEventHandler(_FieldDictionary_ValueChanging);
                }
            }
        }
        public ChildBeans MasterBean
        {
            get
            {
                // A bean flagged MasterChild is its own master; otherwise the stored masterBean is
                // returned.
                if (MasterChild) return this;
                else return masterBean;
            }
        }

        public void Clean()
        {
            // FieldDictionary must already be assigned, or this throws NullReferenceException.
            FieldDictionary.Clean();
        }

        private void _FieldDictionary_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // Defaults to not cancelling, so a change goes ahead when no valueChangingHandler is
            // attached.
            canel = false;
            if (valueChangingHandler != null)
            {
                // The handler's cancel answer is passed back to the dictionary, with this bean as
                // sender instead of the dictionary.
                valueChangingHandler(this, eventArgs, out canel);
            }
        }

        private void _FieldDictionary_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (valueChangedHandler != null)
            {
                valueChangedHandler(this, eventArgs);
            }
        }

 [System.ComponentModel.DefaultValue(1)]
 public  int U_LineNum
 {
  get
  {
   // The DefaultValue of 1 is only metadata; the getter returns whatever the dictionary entry
   // holds.
   return this.FieldDictionary["U_LineNum"].Value;
  }
  
  set
  {
   this.FieldDictionary["U_LineNum"].Value = value;
  }
  
 }
}
}
