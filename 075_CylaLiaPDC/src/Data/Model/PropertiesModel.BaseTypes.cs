using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Resources.Translations;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using CylaLia.PDC.Data;
using System.ComponentModel;
using MahApps.Metro.Controls;
using System.Windows;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    partial class PropertiesModel : INotifyPropertyChanged
    {
    }
}
