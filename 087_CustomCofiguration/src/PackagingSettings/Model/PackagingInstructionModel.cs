/*
 * Describes a packaging instruction header bound to table "@CT_WMS_OPKI". It registers one child
 * table, "@CT_WMS_PKI1", for its lines. Like the other models, its properties read and write
 * BaseModel's data store by name.
 */
using CylaLia.Base.Packaging;

namespace CustomCofiguration.PackagingSettings.Model
{
    public class PackagingInstructionModel : BaseModel
    {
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
        public double MaxPackSize
        {
            get { return base.GetDataProperty("MaxPackSize"); }
            set { base.SetDataProperty(value, "MaxPackSize"); }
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
        public PackagingInstructionModel()
        {
            TableName = "@CT_WMS_OPKI";
            UdoKey = "CT_WMS_OPKI";
            // Set through SetDataProperty in the constructor, so every new instance starts with
            // IsSU "N" until a caller assigns another value.
            IsSU = "N";
            // Registers the line table as a child, so the instance carries its rows alongside the
            // header.
            Children.Add(new BaseModelChild { TableName = "@CT_WMS_PKI1", UdoKey = "CT_WMS_PKI1" });
        }
        
    }
}
