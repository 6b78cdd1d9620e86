using System;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    public class UIGroup : ICloneable
    {
        public object Clone()
        {
            // A shallow copy: fields that hold references are shared with the original.
            return MemberwiseClone();
        }
    }
}
