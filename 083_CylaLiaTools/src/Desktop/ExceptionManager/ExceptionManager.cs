/*
 * Funnels caught exceptions through one shared instance. CatchException logs both exceptions
 * first, so the log entry exists even when the method then throws. After that it raises
 * LoginFormLoadAgainEvent when the message equals the ErrorConnection marker. Otherwise it throws
 * a new exception rebuilt from the source exception.
 */
using System;

namespace CylaLia.Tools.Desktop.ExceptionManager
{
    public class ExceptionManager
    {
        /// <summary>
        /// The logger name is shared with connection logging, so these entries appear under that
        /// logger.
        /// </summary>
        NLog.Logger log = NLog.LogManager.GetLogger("ServerConnection");

        private static ExceptionManager _Manager;

        /// <summary>
        /// The instance is created on first access and reused afterwards.
        /// </summary>
        public static ExceptionManager Manager
        {
            get
            {
                if (_Manager == null)
                {
                    _Manager = new ExceptionManager();
                }
                return _Manager;
            }
        }



        #region LoginFormLoadAgain

        public delegate void LoginFormLoadAgainDelegata();

        public event LoginFormLoadAgainDelegata LoginFormLoadAgainEvent;

        #endregion

        private void SaveLog(Exception exception, Exception sourceException)
        {
            if (exception != null)
            {
                log.Error("ExceptionManager | Exception | " + exception.Message);
            }
            if (sourceException != null)
            {
                log.Error("ExceptionManager | Source Exception | " + sourceException.Message);
            }
        }

        /// <summary>
        /// Both arguments must be non-null on the rethrow path, because Message is read from each.
        /// The rethrown exception copies the source's message and inner exception, not the source
        /// itself.
        /// </summary>
        private void ActionForException(Exception exception, Exception sourceException)
        {
            if (exception.Message == ExceptionTypeMessage.ErrorConnection)
            {
                DoEventLoginFormLoad();
            }

            else
            {
                throw new Exception(sourceException.Message, sourceException.InnerException);
            }
        }

        /// <summary>
        /// If nothing has subscribed, the connection case is only logged.
        /// </summary>
        private void DoEventLoginFormLoad()
        {
            if (LoginFormLoadAgainEvent != null)
            {
                LoginFormLoadAgainEvent();
            }
        }

        public void CatchException(Exception exception, Exception sourceException)
        {
            SaveLog(exception, sourceException);
            ActionForException(exception, sourceException);
        }



    }
}
