/*
 * A SmartPart subclass that adds a settable HiddenName string property.
 */
using System;

using OpenNETCF.IoC.UI;

namespace CylaLia.Controls.UIElements
{
   public class CTSmartPart:SmartPart
    {
       public String HiddenName { get; set; }
        public CTSmartPart()
        {

        }
    }
}
