/*
 * Turns either a logging event or a plain message with a level into a display entry holding text,
 * level, the local time of construction and a highlight colour. Both constructors choose the same
 * colour by level name, then start an unawaited background task that clears the colour to an empty
 * string 600 ms later, so the highlight fades. The properties raise PropertyChanged, so a bound
 * view also sees that reset, which arrives on a thread-pool thread.
 */
using CylaLia.LogEmitter;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.PDC.Data.Model
{
    public class ErrorInformation: INotifyPropertyChanged
    {
        private string _Text;
        private DateTime _Time;
        private LogLevel _Level;
        private string _BackgroundColor;
        public string Text
        {
            get
            {
                return _Text;

            }
            set
            {
                _Text = value;
                OnPropertyChanged("Text");
            }
        }
        public DateTime Time
        {
            get
            {
                return _Time;
            }
            set
            {
                _Time = value;
                OnPropertyChanged("Time");
            }
        }
        public LogLevel Level
        {
            get
            {
                return _Level;
            }
            set
            {
                _Level = value;
                OnPropertyChanged("Level");
            }
        }

        public string BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }
            set
            {
                _BackgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        /// <summary>
        /// The message is chosen as follows. When Parameters is non-null, the text of its first
        /// element is used. Otherwise FormattedMessage is used, falling back to the raw Message
        /// when FormattedMessage is null or empty. Any exception here, for example First throwing
        /// on an empty parameter array, drops to the catch, which uses the event's own
        /// FormattedMessage.
        /// </summary>
        internal ErrorInformation(LogEventArgs evet)
        {
            string Message;
            LogLevel level;
            try
            {
                if (evet.LogInfo.Parameters != null)
                {
                    Message = evet.LogInfo.Parameters.First().ToString();
                }
                else
                {
                    Message = string.IsNullOrEmpty(evet.LogInfo.FormattedMessage) ? evet.LogInfo.Message : evet.LogInfo.FormattedMessage;
                }
                level = evet.LogInfo.Level;
            }
            catch
            {
                Message = evet.FormattedMessage;
                level = evet.LogInfo.Level;
            }
            
            // Time is the moment the entry is built, not a timestamp taken from the log event.
            Time = DateTime.Now;
            Text = Message;
            Level = level;
            // The level's name is matched against nameof constants. For example, Info gives
            // "Info", which matches no case and so gets LightBlue, while Fatal shares the
            // LightCoral branch with Error.
            switch (Level.ToString())
            {
                case nameof(LogLevel.Error):
                case nameof(LogLevel.Fatal):
                    BackgroundColor = "LightCoral";
                    break;
                case nameof(LogLevel.Warn):
                    BackgroundColor = "Khaki";
                    break;
                default:
                    BackgroundColor = "LightBlue";
                    break;
            }
            // Not awaited, so the constructor returns at once. About 600 ms later, a pool thread
            // sets BackgroundColor to empty, and PropertyChanged is raised on that thread.
            System.Threading.Tasks.Task.Run(() =>
            {
                System.Threading.Thread.Sleep(600);
                this.BackgroundColor = "";
            });
        }

        /// <summary>
        /// Same as the event constructor minus message extraction: the caller supplies the text and
        /// level directly.
        /// </summary>
        internal ErrorInformation(string Message, LogLevel level)
        {
            Text = Message;
            Level = level;
            Time = DateTime.Now;
            switch (Level.ToString())
            {
                case nameof(LogLevel.Error):
                case nameof(LogLevel.Fatal):
                    BackgroundColor = "LightCoral";
                    break;
                case nameof(LogLevel.Warn):
                    BackgroundColor = "Khaki";
                    break;
                default:
                    BackgroundColor = "LightBlue";
                    break;
            }
            System.Threading.Tasks.Task.Run(() =>
            {
                System.Threading.Thread.Sleep(600);
                this.BackgroundColor = "";
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The local copy keeps the null check and the invocation on the same delegate.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        
    }
}
