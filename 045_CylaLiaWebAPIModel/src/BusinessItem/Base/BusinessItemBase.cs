    /*
     * Base type for business items that carry a header bag and a user-field bag of properties.
     * Clone copies the object memberwise, then swaps each non-null bag for the result of that
     * bag's own Clone.
     */
    using System;

namespace CylaLia.WebAPI.Model.BusinessItem.Base
{
    public class BusinessItemBase:ICloneable
    {
        public BusinessItemBase()
        {
            Header = new BusinessProperties();
            UserFields = new BusinessProperties();
        }
        public BusinessProperties Header { get; set; }


        public BusinessProperties UserFields { get; set; }

        public virtual object Clone()
        {
            var clone = MemberwiseClone() as BusinessItemBase;
            if (Header != null) clone.Header = Header.Clone() as BusinessProperties;
            if (UserFields != null) clone.UserFields = UserFields.Clone() as BusinessProperties;
            return clone;
        }
    }
}
