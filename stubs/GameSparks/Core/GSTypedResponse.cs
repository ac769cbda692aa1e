// Stand-in for the GameSparks SDK: GSTypedResponse, the base of every reply, read from its JSON
// ("error" holds the errors; "scriptData" what the server's scripts added).
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public class GSTypedResponse
    {
        protected readonly GSData response;

        public GSTypedResponse(GSData data)
        {
            response = data ?? new GSData();
        }

        public GSData BaseData { get { return response; } }

        public bool HasErrors { get { return response.ContainsKey("error"); } }

        public GSData Errors { get { return response.GetGSData("error"); } }

        public GSData ScriptData { get { return response.GetGSData("scriptData"); } }

        public string RequestId { get { return response.GetString("requestId"); } }

        public string JSONString { get { return response.JSON; } }

        public IDictionary<string, object> JSONData { get { return response.BaseData; } }

        public override string ToString() { return response.JSON; }
    }
}
