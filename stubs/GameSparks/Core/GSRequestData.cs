// Stand-in for the GameSparks SDK: GSRequestData, a GSData that requests fill in with Add* calls.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public class GSRequestData : GSData
    {
        public GSRequestData() : base()
        {
        }

        public GSRequestData(IDictionary<string, object> data) : base(data)
        {
        }

        public GSRequestData(Dictionary<string, object> data) : base(data)
        {
        }

        public GSRequestData(GSData data) : base(data == null ? null : data.BaseData)
        {
        }

        /// <summary>Parses JSON text; text that is not a JSON object gives an empty object.</summary>
        public GSRequestData(string json) : base(GSJson.From(json) as IDictionary<string, object>)
        {
        }

        public GSRequestData Add(string key, object value)
        {
            _data[key] = Normalise(value);
            return this;
        }

        public GSRequestData AddString(string key, string value) { _data[key] = value; return this; }

        public GSRequestData AddNumber(string key, long value) { _data[key] = value; return this; }

        public GSRequestData AddNumber(string key, double value) { _data[key] = value; return this; }

        public GSRequestData AddBoolean(string key, bool value) { _data[key] = value; return this; }

        public GSRequestData AddDate(string key, DateTime value) { _data[key] = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"); return this; }

        public GSRequestData AddObject(string key, GSData value)
        {
            _data[key] = value == null ? null : value.BaseData;
            return this;
        }

        public GSRequestData AddJSONStringAsObject(string key, string json)
        {
            _data[key] = GSJson.From(json);
            return this;
        }

        public GSRequestData AddStringList(string key, List<string> values)
        {
            _data[key] = values == null ? null : new List<object>(values);
            return this;
        }

        public GSRequestData AddNumberList(string key, List<int> values)
        {
            if (values == null) { _data[key] = null; return this; }
            List<object> list = new List<object>();
            foreach (int v in values) list.Add((long)v);
            _data[key] = list;
            return this;
        }

        public GSRequestData AddNumberList(string key, List<long> values)
        {
            if (values == null) { _data[key] = null; return this; }
            List<object> list = new List<object>();
            foreach (long v in values) list.Add(v);
            _data[key] = list;
            return this;
        }

        public GSRequestData AddNumberList(string key, List<double> values)
        {
            if (values == null) { _data[key] = null; return this; }
            List<object> list = new List<object>();
            foreach (double v in values) list.Add(v);
            _data[key] = list;
            return this;
        }

        public GSRequestData AddObjectList(string key, List<GSData> values)
        {
            if (values == null) { _data[key] = null; return this; }
            List<object> list = new List<object>();
            foreach (GSData v in values) list.Add(v == null ? null : v.BaseData);
            _data[key] = list;
            return this;
        }

        /// <summary>Keeps the stored values in the JSON model: GSData becomes its dictionary, small
        /// whole numbers become long, other lists become List&lt;object&gt;.</summary>
        internal static object Normalise(object value)
        {
            if (value == null) return null;
            if (value is GSData) return ((GSData)value).BaseData;
            if (value is int || value is short || value is byte || value is sbyte || value is ushort || value is uint)
                return Convert.ToInt64(value);
            if (value is float) return (double)(float)value;
            if (value is Enum) return value.ToString();
            if (value is string || value is IDictionary<string, object>) return value;
            if (value is System.Collections.IEnumerable)
            {
                List<object> list = new List<object>();
                foreach (object item in (System.Collections.IEnumerable)value) list.Add(Normalise(item));
                return list;
            }
            return value;
        }
    }
}
