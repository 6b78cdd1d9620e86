using System.Collections.Generic;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.PDC.Data.Model.ResourceManagment;
using NLog;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows;
using System;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class ResourceManagmentModel
    {
        public string GroupBy { get; set; }

        public List<ResourceEntity> Resources { get; set; }
    }
}
