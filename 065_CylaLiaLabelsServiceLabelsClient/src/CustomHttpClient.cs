/*
 * Supplies SignalR with an HTTP client whose handler checks server certificates through a callback
 * passed in at construction; LabelsConnector uses it when starting its hub connection.
 */
using Microsoft.AspNet.SignalR.Client.Http;
using System.Net.Http;
using System.Net.Security;

namespace CylaLia.LabelsService.LabelsClientAPI
{
    public class CustomHttpClient : DefaultHttpClient
    {
        private readonly RemoteCertificateValidationCallback _serverCertificateValidationCallback;
        public CustomHttpClient(RemoteCertificateValidationCallback serverCertificateValidationCallback)
        {
            _serverCertificateValidationCallback = serverCertificateValidationCallback;
        }

        protected override HttpMessageHandler CreateHandler()
        {
            // Casts the base handler to WebRequestHandler because that type exposes
            // ServerCertificateValidationCallback; with a null callback the handler is returned
            // unchanged.
            var msgHandler = base.CreateHandler() as System.Net.Http.WebRequestHandler;

            if (_serverCertificateValidationCallback != null)
            {
                msgHandler.ServerCertificateValidationCallback = _serverCertificateValidationCallback;
            }

            return msgHandler;
        }

    }
}
