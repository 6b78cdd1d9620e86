namespace CylaLia.PDC.Data.Model
{
    using System;
    using System.ComponentModel;
    using CylaLia.PDC.Data.Base;
    using CylaLia.PDC.UI.Forms;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Forms;
    using MahApps.Metro.Controls;

    /// <summary>
    /// Data model for Resource Time Registration.
    /// </summary>
    public partial class TimeRegistryEntry : System.ComponentModel.INotifyPropertyChanged
    {
        #region Operation Bind
        #endregion Operation Bind

        #region Attachments
        #endregion Attachments

        #region Properties


        #endregion Properties


        #region ItemDetails
        #endregion ItemDetails





    }
}
