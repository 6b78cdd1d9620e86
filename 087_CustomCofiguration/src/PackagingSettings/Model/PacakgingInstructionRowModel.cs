/*
 * Exposes the fields of one packaging instruction line as typed properties. Each getter and setter
 * passes the property's own name as a key to BaseModel's GetDataProperty or SetDataProperty, so
 * the values live in BaseModel's data store and not in fields of this class. Unlike the other
 * models here, it sets no TableName or UdoKey of its own.
 */
using CylaLia.Base.Packaging;

namespace CustomCofiguration.PackagingSettings.Model
{
    public class PacakgingInstructionRowModel : BaseModel
    {
        public int LineNum
        {
            // The getter and setter of a property must use the same key string. If a key is
            // changed in only one of them, reads will no longer see what writes stored.
            get { return base.GetDataProperty("LineNum"); }
            set { base.SetDataProperty(value, "LineNum"); }
        }
        public int Layer
        {
            get { return base.GetDataProperty("Layer"); }
            set { base.SetDataProperty(value, "Layer"); }
        }
        public double Count
        {
            get { return base.GetDataProperty("Count"); }
            set { base.SetDataProperty(value, "Count"); }
        }
        public string IsSU
        {
            get { return base.GetDataProperty("IsSU"); }
            set { base.SetDataProperty(value, "IsSU"); }
        }
        public string ContainerId
        {
            get { return base.GetDataProperty("ContainerId"); }
            set { base.SetDataProperty(value, "ContainerId"); }
        }
        public string OnDocument
        {
            get { return base.GetDataProperty("OnDocument"); }
            set { base.SetDataProperty(value, "OnDocument"); }
        }
        public string PackRule
        {
            get { return base.GetDataProperty("PackRule"); }
            set { base.SetDataProperty(value, "PackRule"); }
        }
        public string Description
        {
            get { return base.GetDataProperty("Description"); }
            set { base.SetDataProperty(value, "Description"); }
        }
    }
}
