// Stand-in for the GameSparks SDK: GSTypedRequest, the base of every request. A request is its JSON
// ("@class" plus the fields its setters fill); Send hands it to the server stand-in and calls back with
// the typed reply.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public abstract class GSTypedRequest<TRequest, TResponse>
        where TRequest : GSTypedRequest<TRequest, TResponse>
        where TResponse : GSTypedResponse
    {
        #region Variables
        static long _requestCounter = 0;

        protected readonly GSRequestData request;
        readonly Func<GSData, TResponse> _makeResponse;
        bool _bDurable;
        #endregion

        protected GSTypedRequest(string requestClass_, Func<GSData, TResponse> makeResponse_)
        {
            request = new GSRequestData();
            request.AddString("@class", requestClass_);
            _makeResponse = makeResponse_;
        }

        /// <summary>The request's JSON as it is sent.</summary>
        public string JSONString { get { return request.JSON; } }

        public GSRequestData JSONData { get { return request; } }

        public bool Durable { get { return _bDurable; } }

        public TRequest SetDurable(bool durable)
        {
            _bDurable = durable;
            return (TRequest)this;
        }

        public TRequest SetRequestTimeoutSeconds(int timeoutSeconds)
        {
            return (TRequest)this;
        }

        public TRequest SetScriptData(GSData scriptData)
        {
            request.AddObject("scriptData", scriptData);
            return (TRequest)this;
        }

        /// <summary>Sends; callback gets the reply, with or without errors.</summary>
        public void Send(Action<TResponse> callback)
        {
            Send(callback, callback);
        }

        /// <summary>Sends; success gets a reply without errors, error one with errors.</summary>
        public void Send(Action<TResponse> success, Action<TResponse> error)
        {
            _requestCounter++;
            request.AddString("requestId", DateTime.UtcNow.Ticks + "_" + _requestCounter);
            GS.Send(request, _bDurable, (GSData responseData_) =>
            {
                TResponse response_ = _makeResponse(responseData_);
                if (response_.HasErrors)
                {
                    if (error != null) error(response_);
                }
                else
                {
                    if (success != null) success(response_);
                }
            });
        }
    }
}
