/*
 * Tracks the state of one long-running operation and sends it to clients as a JSON
 * ProgressNotification through AppEngineManager.Publish after every change. Initialize must come
 * first, because it stores the token, name and code that each later publish uses; SetProgress and
 * SetFailure then change the state and publish again.
 */
using System;
using Newtonsoft.Json;
using CylaLia.ProcessForce.API.Tools.AppEngine;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    internal class ProgressService : API.Services.IProgressService
    {
        string _token;
        double _maxValue;
        double _minValue;
        String _name;
        String _code;
        double _progress;
        bool _hasError;
        string _errorMsg;

        public double Progress
        {
            get { return _progress; }

        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Code
        {
            get { return _code; }
        }

        public double MaxValue
        {
            get { return _maxValue; }
        }

        public double MinValue
        {
            get { return _minValue; }
        }

        public bool HasError
        {
            get { return _hasError; }
        }

        public string ErrorMsg
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// Progress starts at minValue. For example, Initialize(token, name, code, 100) publishes
        /// progress 0 with bounds 0 to 100 and no error.
        /// </summary>
        public void Initialize(string Token, string name, string code, double maxValue, double minValue = 0)
        {
            _token = Token;
            _progress = minValue;
            _minValue = minValue;
            _maxValue = maxValue;
            _name = name;
            _code = code;

            Notify();
        }

        /// <summary>
        /// Nothing here clears the error flag, and progress keeps its last value, so later
        /// notifications still report the failure.
        /// </summary>
        public void SetFailure(string ErrorMsg)
        {
            _hasError = true;
            _errorMsg = ErrorMsg;

            Notify();
        }

        public void SetProgress(double value)
        {
            // Stored as given, with no clamping to MinValue or MaxValue.
            _progress = value;
            Notify();
        }

        private void Notify()
        {            
            var notification = JsonConvert.SerializeObject(new CylaLia.ProcessForce.AppEngine.Plugin.Models.Services.ProgressNotification()
            {
                Code = Code,
                Name = Name,
                ProgressValue = Progress,
                MaxValue = MaxValue,
                MinValue = MinValue,
                HasError = HasError,
                ErrorMsg = ErrorMsg
            });

            // Sent under the "Progress" category, with name and code as further arguments that the
            // JSON body also carries.
            AppEngineManager.Publish(_token, notification, "Progress", _name, _code, "U");
        }
    }
}
