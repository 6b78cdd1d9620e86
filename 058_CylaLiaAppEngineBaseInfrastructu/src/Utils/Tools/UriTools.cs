using System;
using System.Text.RegularExpressions;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    public static class UriTools
    {
        public static Uri ParseUri(string uri)
        {
            if (uri.StartsWith("//"))
                return new Uri("http:" + uri);
            if (uri.StartsWith("://"))
                return new Uri("http" + uri);

            var match = Regex.Match(uri,
                "^([^\\/]+):(\\d+)(\\/*)",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                int portnumber = int.Parse(match.Groups[2].Value);

                if (portnumber <= 65535)
                    return new Uri("http://" + uri);
                // Port numbers from 65536 through 16777216 reach the exception below.
                if (portnumber >= 16777217)
                    return (new UriBuilder(uri)).Uri;

                throw new ArgumentOutOfRangeException("Invalid port or ip");
            }

            return new Uri(uri);
        }
    }
}
