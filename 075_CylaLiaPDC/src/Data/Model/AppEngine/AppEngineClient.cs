/*
 * Wraps one HttpClient for JSON calls to an application engine service, covering reads, posts,
 * creates, updates, deletes, login and logout. Each data call logs the request and response,
 * returns the deserialized body on success, and handles a 401 by calling Relogin and then
 * resending the request once. Relogin signs in again through the shared BaseModel.AppEngineClient
 * and its Commands, using credentials from BaseModel.Configuration. Any other failure clears
 * IsAuthenticated and throws an Exception whose message holds the request URI and the server's
 * reply. The timeout and base address are fixed when the instance is constructed.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using NLog;
using Newtonsoft.Json;

namespace CylaLia.PDC.Data.Model.AppEngine
{
    public class AppEngineClient
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set true by a successful Login or Relogin and false by Logout, by the start of Relogin
        /// and by every failing request path.
        /// </summary>
        private bool _isAuthenticated;
        /// <summary>
        /// Number of login attempts Relogin makes before it gives up.
        /// </summary>
        private int _ctrOfReconnection = 3;
        /// <summary>
        /// Read only by the constructors when they set HttpClient.Timeout, so changing it later
        /// does not change the timeout of the existing client.
        /// </summary>
        private double _timeOutResponseMinutes = 5;

        /// <summary>
        /// The base address is applied only when the string is non-empty, so an instance built with
        /// null or "" needs absolute request paths.
        /// </summary>
        public AppEngineClient(string baseAdress)
        {
            HttpClient = new HttpClient();

            HttpClient.Timeout = TimeSpan.FromMinutes(TimeOutResponseMinutes);
            if (!string.IsNullOrEmpty(baseAdress))
                HttpClient.BaseAddress = new Uri(baseAdress);

            Commands = new AppEngineCommands();
        }

        /// <summary>
        /// Without a base address, every path passed to the request methods must be an absolute
        /// URI.
        /// </summary>
        public AppEngineClient()
        {
            HttpClient = new HttpClient();

            HttpClient.Timeout = TimeSpan.FromMinutes(TimeOutResponseMinutes);
            Commands = new AppEngineCommands();
        }

        public HttpClient HttpClient { get; private set; }

        public AppEngineCommands Commands { get; private set; }

        /// <summary>
        /// Values below 1 are rejected, so Relogin always makes at least one attempt.
        /// </summary>
        public int CtrOfReconnection
        {
            get => _ctrOfReconnection;
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Invalid value. Value must be greather than 0.");
                _ctrOfReconnection = value;
            }
        }
        /// <summary>
        /// Values below 1 are rejected.
        /// </summary>
        public double TimeOutResponseMinutes
        {
            get => _timeOutResponseMinutes;
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Invalid value. Value must be greather than 0.");

                _timeOutResponseMinutes = value;
            }
        }
        public bool IsAuthenticated
        {
            get => _isAuthenticated;
            set => _isAuthenticated = value;
        }

        /// <summary>
        /// Writes the response body to the trace log. A failure while reading the body is logged
        /// instead of thrown, so logging never breaks the request. The body can be read again by
        /// the caller because GetAsync and the Post/Put helpers buffer the content by default.
        /// </summary>
        private async Task LogResponse(string methodName, HttpResponseMessage response)
        {
            try
            {
                string responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                logger.Log(LogLevel.Trace, $"Log Response: {methodName} : response - {responseMessage}");
            }
            catch (Exception exception)
            {
                logger.Log(LogLevel.Trace, $"Log Response Error: {methodName} : error - {exception.Message}");
            }
        }

        /// <summary>
        /// Only successful responses are logged through LogResponse here; a failure body is read
        /// once, on the error path.
        /// </summary>
        public async Task<T> GetObjectAsync<T>(string path)
        {
            logger.Log(LogLevel.Trace, $"GetObjectAsync : path - {path}");
            HttpResponseMessage response = await HttpClient.GetAsync(path).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                await LogResponse("GetObjectAsync", response);
                return await response.Content.ReadAsAsync<T>().ConfigureAwait(false);
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // After a failed relogin the method throws the translated connection error and
                // does not resend the request.
                bool isReloginSuccess = await Relogin();
                if (isReloginSuccess)
                {
                    // Retries the same request once the session is restored. A second 401 is
                    // treated as a connection error, with no further relogin.
                    response = await HttpClient.GetAsync(path).ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                    {
                        await LogResponse("GetObjectAsync", response);
                        return await response.Content.ReadAsAsync<T>().ConfigureAwait(false);
                    }
                }
                // Catches two cases: the relogin failed, or the resent request returned 401 again.
                // Any other status from the resent request falls through to the generic error
                // below.
                if (!isReloginSuccess || response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    IsAuthenticated = false;
                    throw new Exception(UI.Resources.Translations.Translations.SLConnectionError);
                }
            }
            // Reached for non-401 failures, including a resent request that failed with a status
            // other than 401.
            IsAuthenticated = false;
            string responseMessage = await response.Content.ReadAsStringAsync();
            logger.Log(LogLevel.Error, $"CreateObjectAsync {path}: status code - {response.StatusCode} error - {responseMessage}");
            throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {responseMessage}");
        }

        /// <summary>
        /// Pulls the "code" and "error.message" fields out of a JSON error body. Invalid JSON, or a
        /// body without an "error" object, raises an exception that is caught, and the result is
        /// then an empty string.
        /// </summary>
        private string GetResponseMessage(string jsonMessage)
        {
            dynamic jsonMessageDict = null;
            try
            {
                jsonMessageDict = JsonConvert.DeserializeObject(jsonMessage);
                // For example, {"code":5,"error":{"message":"Bad id"}} gives "Code - 5, Bad id".
                return String.Format("Code - {0}, {1}", jsonMessageDict.code, jsonMessageDict.error.message);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Tries up to CtrOfReconnection times to log in again and returns true on the first
        /// attempt that does not throw. Example: with the default 3, if two attempts throw and the
        /// third succeeds, it returns true. If all three throw, it returns false with
        /// IsAuthenticated still false. It logs in through BaseModel.AppEngineClient, not through
        /// this instance's Commands, and blocks on .Result inside the loop.
        /// </summary>
        private async Task<bool> Relogin()
        {
            bool Logged = false;
            IsAuthenticated = false;
            int count = 0;
            while( count < CtrOfReconnection && !Logged)
            {
                try
                {
                    // When IsOldAE is set, the login overload used also receives the SQL server
                    // name.
                    if (!BaseModel.Configuration.IsOldAE)
                        _ = BaseModel.AppEngineClient.Commands.LoginToCompany(BaseModel.Configuration.Company, BaseModel.Configuration.UserName, BaseModel.Configuration.Password).Result;
                    else
                        _ = BaseModel.AppEngineClient.Commands.LoginToCompany(BaseModel.Configuration.SQLServer, BaseModel.Configuration.Company, BaseModel.Configuration.UserName, BaseModel.Configuration.Password).Result;
                    Logged = true;
                    IsAuthenticated = true;
                    return Logged;
                }
                catch { }
                finally
                {
                    // Runs after the success return too, but only a failed attempt goes back into
                    // the loop with the higher count.
                    count++;
                }
            }
            return Logged;
        }

        /// <summary>
        /// Posts obj to path and returns the reply as T1. The retried flag limits the 401 handling
        /// to a single relogin and resend.
        /// </summary>
        public async Task<T1> GetObjectPostAsync<T, T1>(T obj, string path, bool retried = false)
        {
            // This serialized form is used only for the trace log; PostAsJsonAsync serializes obj
            // again for the request body.
            string jsonString = JsonConvert.SerializeObject(obj);
            logger.Log(LogLevel.Trace, $"GetObjectPostAsync : path - {path}, object - {jsonString} ");

            var response = await HttpClient.PostAsJsonAsync(path, obj).ConfigureAwait(false);
            await LogResponse("GetObjectPostAsync", response);

            dynamic convertedResult;
            if (response.IsSuccessStatusCode)
            {
                // A string T1 takes the raw body text, so a non-JSON reply can still be returned.
                if (typeof(T1) == typeof(string))
                {
                    convertedResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
                else
                {
                    convertedResult = await response.Content.ReadAsAsync<T1>().ConfigureAwait(false);
                }
                // The dynamic value is converted to T1 at run time on return.
                return convertedResult;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // A request already resent after a relogin is not resent again.
                bool isReloginSuccess = !retried && await Relogin();
                if (isReloginSuccess)
                {
                    return await GetObjectPostAsync<T, T1>(obj, path, true).ConfigureAwait(false);
                }
                IsAuthenticated = false;
                throw new Exception(UI.Resources.Translations.Translations.SLConnectionError);
            }
            IsAuthenticated = false;
            string responseMessage = await response.Content.ReadAsStringAsync();
            logger.Log(LogLevel.Error, $"GetObjectPostAsync {path}: status code - {response.StatusCode} error - {responseMessage}");
            throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {responseMessage}");
        }

        /// <summary>
        /// Posts obj and returns the server's reply read back as the same type T, for example the
        /// stored object with values set by the server.
        /// </summary>
        public async Task<T> CreateObjectAsync<T>(T obj, string path, bool retried = false)
        {
            string jsonString = JsonConvert.SerializeObject(obj);
            logger.Log(LogLevel.Trace, $"CreateObjectAsync : path - {path}, object - {jsonString} ");

            var response = await HttpClient.PostAsJsonAsync(path, obj).ConfigureAwait(false);
            await LogResponse("CreateObjectAsync", response);

            if (response.IsSuccessStatusCode)
            {
                return await response.Content.ReadAsAsync<T>().ConfigureAwait(false);
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // A request already resent after a relogin is not resent again.
                bool isReloginSuccess = !retried && await Relogin();
                if (isReloginSuccess)
                {
                    return await CreateObjectAsync(obj, path, true).ConfigureAwait(false);
                }
                IsAuthenticated = false;
                throw new Exception(UI.Resources.Translations.Translations.SLConnectionError);
            }
            IsAuthenticated = false;
            string responseMessage = await response.Content.ReadAsStringAsync();
            // Unlike the other methods, the exception carries only the extracted code and message,
            // which is empty when the body has no such fields.
            string message = GetResponseMessage(responseMessage);
            throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {message}");
        }

        /// <summary>
        /// On a successful status, sets IsAuthenticated and returns the Location header of the
        /// reply. Any failure, including a non-success status, is rethrown as a generic Exception
        /// holding the request URI and the parsed error.
        /// </summary>
        public async Task<Uri> Login<T>(T obj, string companyID, string path)
        {
            var jsonString = JsonConvert.SerializeObject(obj);

            logger.Log(LogLevel.Info, "Login Start | " + companyID);

            var response = await HttpClient.PostAsJsonAsync(path, obj).ConfigureAwait(false);
            await LogResponse("Login Response", response);

            string message = string.Empty;
            try
            {
                // The body is parsed before EnsureSuccessStatusCode, so the rethrown exception can
                // carry the server's code and message.
                var responseMessage = await response.Content.ReadAsStringAsync();
                message = GetResponseMessage(responseMessage);
                response.EnsureSuccessStatusCode();
                IsAuthenticated = true;

                // Null when the reply has no Location header.
                return response.Headers.Location;
            }
            catch
            {
                throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {message}");
            }
        }

        /// <summary>
        /// Same pattern as Login, but clears IsAuthenticated on success. On failure,
        /// IsAuthenticated keeps its previous value.
        /// </summary>
        public async Task<Uri> Logout<T>(T obj, string path)
        {
            var response = await HttpClient.PostAsJsonAsync(path, obj).ConfigureAwait(false);
            string message = string.Empty;
            try
            {
                var responseMessage = await response.Content.ReadAsStringAsync();
                message = GetResponseMessage(responseMessage);
                response.EnsureSuccessStatusCode();
                IsAuthenticated = false;
                return response.Headers.Location;
            }
            catch
            {
                throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {message}");
            }
        }

        /// <summary>
        /// Sends obj with PUT to the address made from path and objID and returns the reply as T.
        /// </summary>
        public async Task<T> UpdateObjectAsync<T>(object objID, T obj, string path, bool retried = false)
        {
            string jsonString = JsonConvert.SerializeObject(obj);
            logger.Log(LogLevel.Trace, $"UpdateObjectAsync : path - {path}, object - {jsonString} ");

            // A slash is inserted: path "items" with objID 7 gives "items/7".
            var response = await HttpClient.PutAsJsonAsync($"{path}/{objID}", obj).ConfigureAwait(false);
            await LogResponse("UpdateObjectAsync", response);

            if (response.IsSuccessStatusCode)
            {
                return await response.Content.ReadAsAsync<T>().ConfigureAwait(false);
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // A request already resent after a relogin is not resent again.
                bool isReloginSuccess = !retried && await Relogin();
                if (isReloginSuccess)
                {
                    return await UpdateObjectAsync(objID, obj,path, true).ConfigureAwait(false);
                }
                IsAuthenticated = false;
                throw new Exception(UI.Resources.Translations.Translations.SLConnectionError);
            }
            IsAuthenticated = false;
            string responseMessage = await response.Content.ReadAsStringAsync();
            logger.Log(LogLevel.Error, $"UpdateObjectAsync {path}: status code - {response.StatusCode} error - {responseMessage}");
            throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {responseMessage}");
        }

        /// <summary>
        /// Sends a DELETE and returns the success status code. The 401 handling matches the other
        /// write methods.
        /// </summary>
        public async Task<System.Net.HttpStatusCode> DeleteObjecttAsync(object objID, string path, bool retried = false)
        {
            logger.Log(LogLevel.Trace, $"DeleteObjecttAsync : path - {path}, object - {objID} ");

            // No slash is inserted, so path must end with one: "items/" with 7 gives "items/7",
            // but "items" would give "items7".
            var response = await HttpClient.DeleteAsync($"{path}{objID}");
            await LogResponse("DeleteObjecttAsync", response);

            if (response.IsSuccessStatusCode)
            {
                return response.StatusCode;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // A request already resent after a relogin is not resent again.
                bool isReloginSuccess = !retried && await Relogin();
                if (isReloginSuccess)
                {
                    return await DeleteObjecttAsync(objID, path, true).ConfigureAwait(false);
                }
                IsAuthenticated = false;
                throw new Exception(UI.Resources.Translations.Translations.SLConnectionError);
            }
            IsAuthenticated = false;
            string responseMessage = await response.Content.ReadAsStringAsync();
            logger.Log(LogLevel.Error, $"DeleteObjectAsync {path}: status code - {response.StatusCode} error - {responseMessage}");
            throw new Exception($"AE Request Exception: {response.RequestMessage.RequestUri} - {responseMessage}");
        }
    }
}
