/*
 * Binds a certificate from the local machine's personal store to an HTTPS port through netsh.
 * BindCertToPort finds the certificate via GetCertFormStore, then deletes the port's existing
 * binding before adding the new one; that order matters.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.WebApi.Tools;
using NLog;

namespace CylaLia.LabelPrinting.WebApi
{
    public static class SslManager
    {
        public static bool BindCertToPort(int port, string certThumbprint)
        {
            var cert = GetCertFormStore(StoreName.My, StoreLocation.LocalMachine, X509FindType.FindByThumbprint, certThumbprint);
            if (cert == null)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("cert == null, certThumbprint=" + certThumbprint);
                return false;
            }
            else
            {
                {// first remove bindings
                    var args = $"http delete sslcert ipport=0.0.0.0:{port}";
                    var psi = new ProcessStartInfo("netsh", args) { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true };
                    var proc = Process.Start(psi);
                    proc?.WaitForExit();
                    proc.Close();
                }
                {
                    string assemblyGuid = "e62d23c8-6410-449c-9544-003239e725b6";
                    // The tripled braces emit literal braces, so appid reads as {guid}.
                    var args = $"http add sslcert ipport=0.0.0.0:{port} certhash={cert.Thumbprint} appid={{{assemblyGuid}}}";
                    var psi = new ProcessStartInfo("netsh", args) { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true };
                    var proc = Process.Start(psi);
                    // netsh output is echoed line by line until the pipe ends, draining the
                    // redirected stream before waiting.
                    while (proc != null && !proc.StandardOutput.EndOfStream)
                    {
                        Console.WriteLine(proc.StandardOutput.ReadLine() ?? "");
                    }
                    proc?.WaitForExit();
                    proc.Close();
                }
                // True only says the certificate was found; the netsh exit codes are not read.
                return true;
            }
        }


        public static X509Certificate2 GetCertFormStore(StoreName st, StoreLocation sl, X509FindType findBy, string value)
        {
            X509Certificate2 found = null;
            var store = new X509Store(st, sl);
            store.Open(OpenFlags.OpenExistingOnly);
            // Passing false for validOnly lets expired or untrusted certificates match; the first
            // hit is returned, or null if none.
            var found1 = store.Certificates.Find(findBy, value, false);
            if (found1.Count > 0)
            {
                found = found1[0];
            }
            return found;
        }
    }
}
