// Stand-in for the Facebook SDK for Unity: IResult, the outcome of a call: an error, a cancel, or the answer's fields.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }
    }
}
