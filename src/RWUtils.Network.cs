using System;
using GameSparks.Api.Responses;
using GameSparks.Core;

public static partial class RWUtils
{
    #region RWSend

    /// <summary>
    /// Sends request_ and reports on onFinish_ (true with the reply when it has no errors). A timed
    /// out request is not reported: onTimeout_ runs instead, and callers pass a retry there. Other
    /// errors are logged. With useSafeOperation_ an exception thrown by a callback is logged
    /// instead of breaking the response handling.
    /// </summary>
    public static void RWSend<TRequest, TResponse>(TRequest request_, Action<bool, TResponse> onFinish_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, TResponse>
        where TResponse : GSTypedResponse
    {
        if (IsNull(request_, "RWSend request_ of " + typeof(TRequest).Name))
        {
            return;
        }
        Action<TResponse> handle_ = (response_) =>
        {
            if (!response_.HasErrors)
            {
                if (onFinish_ != null)
                {
                    onFinish_(true, response_);
                }
                return;
            }
            if (response_.IsTimeout() && onTimeout_ != null)
            {
                RWDebug.LogWarning(typeof(TRequest).Name + " timed out, calling onTimeout_");
                onTimeout_();
                return;
            }
            RWDebug.LogGameSparksError(typeof(TRequest).Name + " error JSON: " + response_.JSONString);
            if (onFinish_ != null)
            {
                onFinish_(false, response_);
            }
        };
        request_.Send((response_) =>
        {
            if (useSafeOperation_)
            {
                Try(typeof(TRequest).Name + " response", () => handle_(response_));
            }
            else
            {
                handle_(response_);
            }
        });
    }

    public static void RWSend<TRequest>(TRequest request_, Action<bool, LogEventResponse> onFinish_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, LogEventResponse>
    {
        RWSend<TRequest, LogEventResponse>(request_, onFinish_, onTimeout_, useSafeOperation_);
    }

    /// <summary>
    /// onSuccess_ gets the reply's script data; onFailed_ the server's error text.
    /// </summary>
    public static void RWSend<TRequest>(TRequest request_, Action<GSData> onSuccess_, Action<string> onFailed_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, LogEventResponse>
    {
        RWSend<TRequest, LogEventResponse>(request_, (bSuccess_, response_) =>
        {
            if (bSuccess_)
            {
                Run(onSuccess_, response_.ScriptData);
            }
            else
            {
                Run(onFailed_, RWJsonUtil.parseServerError(response_.Errors.JSON));
            }
        }, onTimeout_, useSafeOperation_);
    }

    public static void RWSend<TRequest>(TRequest request_, Action<bool> onFinish_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, LogEventResponse>
    {
        RWSend<TRequest, LogEventResponse>(request_, (bSuccess_, response_) => Run(onFinish_, bSuccess_), onTimeout_, useSafeOperation_);
    }

    /// <summary>
    /// onFinish_ runs once the request is answered, with or without errors (not on a timeout).
    /// </summary>
    public static void RWSend<TRequest>(TRequest request_, Action onFinish_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, LogEventResponse>
    {
        RWSend<TRequest, LogEventResponse>(request_, (bSuccess_, response_) => Run(onFinish_), onTimeout_, useSafeOperation_);
    }

    public static void RWSend<TRequest>(TRequest request_, Action onTimeout_, bool useSafeOperation_)
        where TRequest : GSTypedRequest<TRequest, LogEventResponse>
    {
        RWSend<TRequest, LogEventResponse>(request_, null, onTimeout_, useSafeOperation_);
    }

    #endregion
}
