using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Media;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Application = System.Windows.Application;
using Brushes = System.Windows.Media.Brushes;
using Path = System.IO.Path;
using Queries = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC
{
    // ShowLoading, moved out of MainWindow.2.xaml.cs and left out of the build (075_CylaLiaPDC.csproj): nothing calls
    // it, and its ResourceManagmentModel.GenerateDataForRescheduling(MainWindow) stands in no part; no file says what
    // data a rescheduling needs or where it goes.
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Show Loading
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="Title"></param>
        /// <param name="message"></param>
        /// <param name="isRefresh"></param>
        internal async void ShowLoading(ResourceManagmentModel parameter, string Title, string message, bool isRefresh)
        {
            try
            {
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                };
                // The progress dialog is not cancelable; it closes only after the work below
                // finishes.
                var controler = await DialogManager.ShowProgressAsync(this, Title, message, false, dialogSettings);
                controler.SetIndeterminate();
                if (isRefresh)
                {
                    // The short pause lets the progress dialog render before RefreshResources
                    // runs, which is not awaited here.
                    await Delay(500);
                    parameter.RefreshResources(true);
                }
                else
                    await parameter.GenerateDataForRescheduling(this);

                // If the work throws, this line is skipped and the progress dialog stays open; the
                // exception is only logged.
                await controler.CloseAsync();
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
