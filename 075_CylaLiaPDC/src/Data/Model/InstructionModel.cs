/*
 * Loads one instruction text for a time registry entry's MOR document and wraps it as an HTML page
 * for display, alongside a Cancel command that closes the hosting window. The constructor picks a
 * database column by instruction type: Standard reads U_Instructions under the Instruction title,
 * and any other type reads U_TechInstructions under the TechInstruction title. The query runs
 * synchronously. Failures are logged and not rethrown, so the object is still built, with Title
 * and Cancel set but InstructionContent left unassigned.
 */
using CylaLia.PDC.Data.Base;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.ComponentModel;
using System.Windows;
using CylaLia.PDC.UI.Resources.Translations;

namespace CylaLia.PDC.Data.Model
{
    class InstructionModel : INotifyPropertyChanged
    {
        #region PrivateFiels
        /// <summary>
        /// Internal backing field; writing it directly bypasses the change notification.
        /// </summary>
        internal string instructionContent;
        #endregion

        #region PublicProperties
        public InstructionType Type { get; set; }
        public string Title { get; set; }
        internal TimeRegistryEntry Parent { get; set; }
        /// <summary>
        /// The notification is raised with the name "instructionContent", spelled as the field.
        /// </summary>
        public string InstructionContent { get { return instructionContent; } set { instructionContent = value; OnPropertyChanged("instructionContent"); } }
        #endregion

        /// <summary>
        /// One static logger shared by all instances of the class.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public InstructionModel(InstructionType InstructionType, TimeRegistryEntry parent)
        {
            try
            {
                Type = InstructionType;
                Parent = parent;
                // Created before the query, so the window can still be closed when loading fails.
                Cancel = new BaseCommand(ExecCancel);
                string selectCommand = string.Empty;
                if (InstructionType == InstructionType.Standard)
                {
                    selectCommand = "U_Instructions";
                    Title = Translations.Instruction;
                }
                else
                {
                    selectCommand = "U_TechInstructions";
                    Title = Translations.TechInstruction;
                }
                // The column name and the document number are interpolated into the SQL text.
                // Result blocks until the query completes, so a failure surfaces as the
                // AggregateException handled below.
                dynamic instructions = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT 
                                                                                                ""{selectCommand}"" 
                                                                                            FROM 
                                                                                                ""@CT_PF_OMOR"" 
                                                                                            WHERE 
                                                                                                ""DocNum"" = {parent.MorDocNum}").Result;
                // The selected column name decides which member of the first row is read. The
                // value is wrapped in a minimal HTML page declaring UTF-8.
                if (selectCommand.Equals("U_Instructions", StringComparison.CurrentCultureIgnoreCase))
                    InstructionContent = "<html><head><meta charset=\"utf-8\"></head><body>" + instructions.First.U_Instructions.Value + "</body></html>";
                else
                    InstructionContent = "<html><head><meta charset=\"utf-8\"></head><body>" + instructions.First.U_TechInstructions.Value + "</body></html>";
                // CR and LF are replaced separately, so a Windows line end "\r\n" becomes
                // "<br><br>", giving two breaks.
                InstructionContent = InstructionContent.Replace("\r", "<br>").Replace("\n", "<br>");
            }
            catch (AggregateException e)
            {
                // The inner exception's message and object are logged when present; otherwise the
                // aggregate itself is logged.
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any other failure is logged at Error with its message, and the exception is
                // passed as an argument.
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        public BaseCommand Cancel { get; set; }
        /// <summary>
        /// Expects the command parameter to be the MetroWindow showing the instruction.
        /// </summary>
        private void ExecCancel(object p)
        {
            (p as MetroWindow).Close();
        }

        #region INoftifyProperties
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
