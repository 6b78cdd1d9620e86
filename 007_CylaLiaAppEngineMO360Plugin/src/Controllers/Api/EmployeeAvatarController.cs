namespace CylaLia.AppEngine.MO360.Plugin.Controllers.Api
{
  using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
  using System;
  using System.IO;
  using System.Net;
  using System.Net.Http;
  using System.Net.Http.Headers;
  using System.Web.Http;

  public class EmployeeAvatarController : AppEngineController
  {
    [HttpGet]
    [Route("GetEmployeeAvatar/{picture}")]
    public HttpResponseMessage GetOperationsForMorResourceLine(string picture)
    {
      // Canonicalized as the picture's path below is (Mono maps the separators of a path it combines, not of a bare
      // name), so the check that the picture is inside the folder compares like with like.
      var basePath = Path.GetFullPath(Path.Combine(@"C:\\Program Files (x86)\\sap\\SAP Business One\\Bitmaps", "."));
      var baseDirectory = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      // The name is resolved against the pictures folder. Anything that lands outside it, such as
      // "..\x.jpg" or an absolute path, gets a 404.
      var fullPath = Path.GetFullPath(Path.Combine(basePath, picture));
      if (!fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
      {
        throw new HttpResponseException(HttpStatusCode.NotFound);
      }

      // OpenRead throws if the file is missing. The stream goes to the response, which disposes it
      // once sent.
      var fs = File.OpenRead(fullPath);

      var result = new HttpResponseMessage(HttpStatusCode.OK);
      result.Content = new StreamContent(fs);
      result.Content.Headers.ContentType = new MediaTypeHeaderValue("image/jpg");
      result.Content.Headers.ContentLength = fs.Length;

      return result;
    }
  }
}
