// Stand-in for Microsoft.Owin.Hosting's WebApp.Start: runs the startup class's Configuration on an
// AppBuilder, then serves the Web API configuration at the URL with HttpListener, handing each request
// to Web API's HttpServer (and answering CORS when UseCors(AllowAll) was called).
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Owin;

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        public static IDisposable Start<TStartup>(string url)
        {
            var builder = new AppBuilder();
            dynamic startup = Activator.CreateInstance(typeof(TStartup));
            startup.Configuration((IAppBuilder)builder);
            // Unlike Microsoft.Owin.Hosting, only the startup's Web API configuration and CORS
            // switch are served; other middleware the startup adds does not run.
            return new Host(url, builder);
        }

        private sealed class Host : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly HttpMessageInvoker invoker;
            private readonly bool cors;

            public Host(string url, IAppBuilder builder)
            {
                invoker = new HttpMessageInvoker(new HttpServer(builder.WebApiConfiguration ?? new HttpConfiguration()));
                cors = builder.AllowAllCors;
                // "http://*:9000" and "http://+:9000" listen on every address, as with OWIN.
                listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
                listener.Start();
                Task.Run(Loop);
            }

            private async Task Loop()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    var _ = Task.Run(() => Answer(context));
                }
            }

            private async Task Answer(HttpListenerContext context)
            {
                var response = context.Response;
                try
                {
                    if (cors)
                    {
                        response.AddHeader("Access-Control-Allow-Origin", context.Request.Headers["Origin"] ?? "*");
                        response.AddHeader("Access-Control-Allow-Headers", context.Request.Headers["Access-Control-Request-Headers"] ?? "*");
                        response.AddHeader("Access-Control-Allow-Methods", "GET, POST, PUT, DELETE, OPTIONS");
                        if (context.Request.HttpMethod == "OPTIONS" && context.Request.Headers["Access-Control-Request-Method"] != null)
                        {
                            response.StatusCode = 200;
                            response.Close();
                            return;
                        }
                    }
                    var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                    if (context.Request.HasEntityBody)
                    {
                        request.Content = new StreamContent(context.Request.InputStream);
                        foreach (var name in context.Request.Headers.AllKeys.Where(n => n.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)))
                            request.Content.Headers.TryAddWithoutValidation(name, context.Request.Headers.GetValues(name));
                    }
                    foreach (var name in context.Request.Headers.AllKeys.Where(n => !n.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)))
                        request.Headers.TryAddWithoutValidation(name, context.Request.Headers.GetValues(name));

                    using (var answer = await invoker.SendAsync(request, CancellationToken.None))
                    {
                        response.StatusCode = (int)answer.StatusCode;
                        foreach (var header in answer.Headers)
                            response.AddHeader(header.Key, string.Join(",", header.Value));
                        if (answer.Content != null)
                        {
                            var body = await answer.Content.ReadAsByteArrayAsync();
                            if (answer.Content.Headers.ContentType != null)
                                response.ContentType = answer.Content.Headers.ContentType.ToString();
                            response.ContentLength64 = body.Length;
                            response.OutputStream.Write(body, 0, body.Length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    response.StatusCode = 500;
                    var body = System.Text.Encoding.UTF8.GetBytes(ex.Message);
                    response.OutputStream.Write(body, 0, body.Length);
                }
                finally
                {
                    response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
                invoker.Dispose();
            }
        }
    }
}
