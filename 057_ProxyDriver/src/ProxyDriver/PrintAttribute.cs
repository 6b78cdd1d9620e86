/*
 * Marks classes or methods with a Communication value of USB, TCP or COM. It can be applied
 * several times to one target, is not inherited by subclasses, and its value is read and set
 * through CommunicationProperty.
 */
using System;


namespace ProxyDriver
{
    /// <summary>
    /// Parameters Attribute for DriverSettings class property
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true,
        Inherited = false)]
    public class PrintAttribute : Attribute
    {

        private Communication communication;

        public Communication CommunicationProperty

        {
            get
            {
                return communication;
            }
            set
            {
                communication = value;
            }
        }

        public PrintAttribute(){}

    }



}
