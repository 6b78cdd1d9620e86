using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Exceptions
{
    /// <summary>
    /// An error the AppEngine reports to its client: the message is a message id of the translations
    /// (or a plain text) with its parameters; the host answers it with 400 and the translated text.
    /// </summary>
    public class AppEngineException : Exception
    {
        public const string AddEntityException = nameof(AddEntityException);
        public const string UpdateEntityException = nameof(UpdateEntityException);
        public const string DeleteEntityException = nameof(DeleteEntityException);

        public AppEngineException(string messageId, params object[] parameters)
            : base(messageId, parameters?.Length > 0 ? parameters[parameters.Length - 1] as Exception : null)
        {
            MessageId = messageId;
            Parameters = parameters ?? new object[0];
        }

        public string MessageId { get; }

        public object[] Parameters { get; }
    }
}
