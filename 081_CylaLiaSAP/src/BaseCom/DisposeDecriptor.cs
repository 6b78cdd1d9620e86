/*
 * Plain holder pairing an object with a method name, a property name and a delegate returning an
 * object; it performs no work itself.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP.BaseCom
{
    public class DisposeDecriptor
    {
        private object baseObject;

        /// <summary>
        /// Returned as dynamic, so member calls on it bind at run time.
        /// </summary>
        public dynamic BaseObject
        {
            get { return this.baseObject; }
            set {
                this.baseObject = value;
            }
        }

        
        private string nameMethod;
        public string NameMethod
        {
            get { return this.nameMethod; }
            set {
                
                this.nameMethod = value;
            }
        }

        private string nameProperty;
        public string NameProperty
        {
            get { return this.nameProperty; }
            set
            {
                
                this.nameProperty = value;
            }
        }

        /// <summary>
        /// Public field that stays null until assigned.
        /// </summary>
        public Func<Object> GetOriginSAPValueMethod;
    }
}
