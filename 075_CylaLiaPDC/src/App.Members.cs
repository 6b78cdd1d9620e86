using System.Collections.Generic;
using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Model;
using MahApps.Metro;
using NLog;
using System.Diagnostics;
using System.IO;
using System.Net.Security;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Windows;
using System;

namespace CylaLia.PDC
{
    // Members the class's callers read and set, which no file of the first commit declares.
    public partial class App
    {
        public string Settings { get; set; }
    }
}
