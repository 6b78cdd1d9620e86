using System.Net.Http;

namespace CylaLia.Base.BatchManager
{
    /// <summary>
    /// Wiadomość zwracana przez Batch Manager
    /// <para>Lista atrybutów walidacji StatusOk oraz StatusReturnMessage</para>
    /// StatusOk - czy wszystko jest ok
    /// StatusReturnMessage - czy musimy zwrócić wiadomość
    /// </summary>
    public class BatchManagerMessage
    {
        /// <summary>
        /// False tells the caller the batch is not first in its queue and the operation should not
        /// go on as is.
        /// </summary>
        public bool StatusOK { get; set; }
        /// <summary>
        /// True means MessageReturn holds a confirmation response that must be sent back to the
        /// client.
        /// </summary>
        public bool StatusReturnMessage { get; set; }
        public HttpResponseMessage MessageReturn { get; set; }

        public BatchManagerMessage()
        {
        }

        public BatchManagerMessage(bool statusOK, bool statusReturnMessage, HttpResponseMessage messageReturn)
        {
            StatusOK = statusOK;
            StatusReturnMessage = statusReturnMessage;
            MessageReturn = messageReturn;
        }
    }
}
