/*
 * Decides whether a business property holds a real value, using a different emptiness test for
 * dates, integers and all other types.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.Base.Tools
{
    public static class BusinessPropertyTools
    {
        public static bool FieldIsFilled(this BusinessProperty property)
        {
            bool isFilled = true;
            if (property.DataType == global::PropertyDataType.BODate)
            {
                // Missing, blank or on-or-before 1 January 1900 counts as unfilled, so 1900-01-01
                // fails and 1900-01-02 passes; unparseable text makes Convert.ToDateTime throw.
                if (property.Value == null || string.IsNullOrEmpty(property.Value.ToString()) || Convert.ToDateTime(property.Value).Date == DateTime.FromOADate(0) || Convert.ToDateTime(property.Value).Date <= new DateTime(1900, 1, 1))
                    isFilled = false;
            }
            else if (property.DataType == global::PropertyDataType.BOInt)
            {
                // Integer zero counts as no value.
                if (property.Value == 0)
                    isFilled = false;
            }
            else
            {
                // A null Value here counts as empty.
                if (property.Value == null || string.IsNullOrEmpty(property.Value.ToString()))
                    isFilled = false;
            }
            return isFilled;
        }
    }
}
