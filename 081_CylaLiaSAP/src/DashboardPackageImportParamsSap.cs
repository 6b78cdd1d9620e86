/*
 * Wraps a single SAPbobsCOM dashboard package import parameters object behind the base-layer
 * interface, forwarding each property and XML call to it. Yes/no options are converted between the
 * base-layer and SAP enum types on every read and write. The XML file and FromXMLString calls also
 * pass the object and the method name to the base Execute. Once DisposeImp runs, the shared field
 * is null, so forwarding members must not be used afterwards.
 */
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <inheritdoc cref="CylaLia.BaseLayer.DI.DashboardPackageImportParams" />
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DashboardPackageImportParams))]
    internal class DashboardPackageImportParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DashboardPackageImportParams
    {
        private SAPbobsCOM.DashboardPackageImportParams dashboardpackageimportparams;
        /// <summary>
        /// Hides the base member with new. Its private setter writes the same field that every
        /// forwarding member reads.
        /// </summary>
        public new SAPbobsCOM.DashboardPackageImportParams OriginalSapObject { get => dashboardpackageimportparams; private set => dashboardpackageimportparams = value; }
        public DashboardPackageImportParamsSap(SAPbobsCOM.DashboardPackageImportParams __dashboardpackageimportparams) => dashboardpackageimportparams = __dashboardpackageimportparams;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        public string PackageFilePath { get => dashboardpackageimportparams.PackageFilePath; set => dashboardpackageimportparams.PackageFilePath = value; }
        /// <summary>
        /// Each get or set converts through ConvertEnum, so no enum value is cached here.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum ForceOverwritePackage { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(dashboardpackageimportparams.ForceOverwritePackage); set => dashboardpackageimportparams.ForceOverwritePackage = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum ImportQueries { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(dashboardpackageimportparams.ImportQueries); set => dashboardpackageimportparams.ImportQueries = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum ForceOverwriteQuery { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(dashboardpackageimportparams.ForceOverwriteQuery); set => dashboardpackageimportparams.ForceOverwriteQuery = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public void ToXMLFile(string bstrFileName)
        {
            dashboardpackageimportparams.ToXMLFile(bstrFileName);
            // Runs after the COM call has returned, so Execute sees the object in its post-call
            // state.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the other XML methods, this one and GetXMLSchema return directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString() => dashboardpackageimportparams.ToXMLString();

        public string GetXMLSchema() => dashboardpackageimportparams.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            dashboardpackageimportparams.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            dashboardpackageimportparams.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => this.dashboardpackageimportparams;

        /// <summary>
        /// The dynamic cast is checked only at run time, so an object of the wrong type fails here
        /// rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.dashboardpackageimportparams = (dynamic)newObject;
    }
}
