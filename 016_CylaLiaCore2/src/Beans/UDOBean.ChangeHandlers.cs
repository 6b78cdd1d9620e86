/*
 * Relays change notifications from the field dictionary, and row-deletion requests from child
 * collections, to this bean's own subscribers, with the bean or the child's key as the reported
 * source. Each cancel flag starts false and only a subscribed handler can set it.
 */
using CylaLia.Core2.Beans.Structures;
using System;
using System.Collections.Generic;

namespace CylaLia.Core2.Beans
{

    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {


        /// <summary>
        /// Without a subscriber the change goes ahead; otherwise the handler's out value decides.
        /// </summary>
        void _FieldDictionary_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {


            canel = false;
            if (propertyChangingHandler != null)
            {
                propertyChangingHandler(this, eventArgs, out canel);
            }
        }

        void _FieldDictionary_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {

            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, eventArgs);
            }

        }

        /// <summary>
        /// Subclasses subscribe through this accessor, which writes straight into
        /// propertyChangingHandler.
        /// </summary>
        protected event PropertyChangingEventHandler ValueChanging
        {
            add { propertyChangingHandler += value; }
            remove { propertyChangingHandler -= value; }
        }

        /// <summary>
        /// Looks up the key under which sender sits in Childs, so the handler sees a name rather
        /// than the collection. If sender appears under no key, deletion proceeds. If it appears
        /// under several, the last handler call's cancel wins.
        /// </summary>
        void child_BeforeDeleteRow(int rowNum, ChildBeans sender, out bool cancel)
        {


            cancel = false;
            foreach (KeyValuePair<string, ChildBeans> child in Childs)
            {
                if (sender.Equals(child.Value))
                {
                    if (beforeRowDeletedHandler != null)

                        beforeRowDeletedHandler(child.Key, rowNum, out cancel);


                }
            }

        }
    }

}
