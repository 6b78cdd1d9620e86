/*
 * Maps two-letter item-type codes to ManufacturingComponentType values in a try-parse style: the
 * out parameter carries the mapped value and the boolean return says whether the code was
 * recognised. Callers need to read both together.
 */
using System;

namespace CylaLia.ProcessForce.API.Enumerators
{
    public class ManufacturingComponentTypeConverter
    {
        public static Boolean Convert(string itemType, out ManufacturingComponentType manufacturingComponentType)
        {
            var result = true;
            try
            {
                switch (itemType)
                {
                    case "IT": manufacturingComponentType = ManufacturingComponentType.Item; break;
                    case "CP": manufacturingComponentType = ManufacturingComponentType.Cooproduct;break;
                    case "SC": manufacturingComponentType = ManufacturingComponentType.Scrap;break;
                    case "PH": manufacturingComponentType = ManufacturingComponentType.Phantom;break;
                    // Any other code, including null, sets the out value to Item and returns
                    // false, so an unknown code looks like Item unless the result is checked.
                    default:
                        {
                            manufacturingComponentType = ManufacturingComponentType.Item;
                            result = false;
                            break;
                        }
                }
            }
            catch(Exception)
            {
                throw;
            }
            return result;

        }
    }
}
