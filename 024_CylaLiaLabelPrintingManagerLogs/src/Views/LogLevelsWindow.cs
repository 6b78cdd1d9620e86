using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Manager.Logs.Models;

namespace CylaLia.LabelPrinting.Manager.Logs.Views
{
    /// <summary>
    /// The log levels of the service's and the manager's configurations (LogConfigLocator): a level to pick for each
    /// file that offers one, the reason for each that does not. Save writes the changed levels; what it did is
    /// left in Messages for the caller's info panel.
    /// </summary>
    public class LogLevelsWindow : Window
    {
        private readonly List<Tuple<LogConfigFile, ComboBox>> choices = new List<Tuple<LogConfigFile, ComboBox>>();

        public List<string> Messages { get; } = new List<string>();

        public LogLevelsWindow(List<LogConfigFile> files)
        {
            Title = "Log levels";
            SizeToContent = SizeToContent.WidthAndHeight;
            var panel = new StackPanel { Margin = new Thickness(8) };
            foreach (var file in files)
            {
                panel.Children.Add(new TextBlock { Text = file.Family + ": " + file.Path, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 8, 0, 2) });
                if (!file.Available)
                {
                    panel.Children.Add(new TextBlock { Text = file.Reason });
                    continue;
                }
                var combo = new ComboBox { ItemsSource = Enum.GetNames(typeof(LogLevelsEnum)), SelectedItem = file.CurrentLevel, Width = 150, HorizontalAlignment = HorizontalAlignment.Left };
                choices.Add(Tuple.Create(file, combo));
                panel.Children.Add(combo);
            }
            var save = new Button { Content = "Save", IsEnabled = choices.Count > 0, Margin = new Thickness(0, 12, 0, 0), Width = 80, HorizontalAlignment = HorizontalAlignment.Right };
            save.Click += (s, e) => { Save(); Close(); };
            panel.Children.Add(save);
            Content = panel;
        }

        private void Save()
        {
            foreach (var choice in choices)
            {
                var level = choice.Item2.SelectedItem as string;
                if (level == null || level == choice.Item1.CurrentLevel)
                    continue;
                try
                {
                    LogLevelFile.Write(choice.Item1.Path, level);
                    Messages.Add(string.Format("{0} log level set to {1}.", choice.Item1.Family, level));
                }
                catch (Exception exception)
                {
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(exception, "Writing the log level to " + choice.Item1.Path));
                    Messages.Add(string.Format("{0} log level could not be saved: {1}", choice.Item1.Family, exception.Message));
                }
            }
        }
    }
}
