// Stand-in for the GameSparks SDK: GSData, a JSON object held as a real dictionary with typed getters.
// Nested objects are shared, not copied: GetGSData wraps the nested dictionary itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GameSparks.Core
{
    public class GSData
    {
        protected IDictionary<string, object> _data;

        public GSData()
        {
            _data = new Dictionary<string, object>();
        }

        public GSData(IDictionary<string, object> data)
        {
            _data = data ?? new Dictionary<string, object>();
        }

        public GSData(Dictionary<string, object> data) : this((IDictionary<string, object>)data)
        {
        }

        /// <summary>The underlying dictionary; changes to it change this object.</summary>
        public IDictionary<string, object> BaseData { get { return _data; } }

        public string JSON { get { return GSJson.To(_data); } }

        public override string ToString() { return JSON; }

        public bool ContainsKey(string key) { return key != null && _data.ContainsKey(key); }

        protected object GetRaw(string key)
        {
            object value;
            if (key == null || !_data.TryGetValue(key, out value)) return null;
            return value;
        }

        public object GetObject(string key) { return GetRaw(key); }

        public string GetString(string key)
        {
            object value = GetRaw(key);
            if (value == null) return null;
            if (value is string) return (string)value;
            if (value is IDictionary<string, object> || value is GSData) return null;
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is IEnumerable) return null;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static bool TryDouble(object value, out double result)
        {
            result = 0;
            if (value == null) return false;
            if (value is bool) return false;
            if (value is string)
                return double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            if (value is IConvertible)
            {
                try { result = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; }
                catch (Exception) { return false; }
            }
            return false;
        }

        public double? GetDouble(string key)
        {
            double d;
            return TryDouble(GetRaw(key), out d) ? d : (double?)null;
        }

        public float? GetFloat(string key)
        {
            double d;
            return TryDouble(GetRaw(key), out d) ? (float)d : (float?)null;
        }

        public long? GetLong(string key)
        {
            object value = GetRaw(key);
            if (value is long) return (long)value;
            double d;
            return TryDouble(value, out d) ? (long)d : (long?)null;
        }

        /// <summary>A number as a whole number (fractions are cut).</summary>
        public long? GetNumber(string key) { return GetLong(key); }

        public int? GetInt(string key)
        {
            long? l = GetLong(key);
            return l.HasValue ? (int)l.Value : (int?)null;
        }

        public bool? GetBoolean(string key)
        {
            object value = GetRaw(key);
            if (value is bool) return (bool)value;
            if (value is string)
            {
                bool b;
                if (bool.TryParse((string)value, out b)) return b;
                return null;
            }
            double d;
            return TryDouble(value, out d) ? d != 0 : (bool?)null;
        }

        public GSData GetGSData(string key)
        {
            object value = GetRaw(key);
            if (value is GSData) return (GSData)value;
            IDictionary<string, object> dict = value as IDictionary<string, object>;
            return dict == null ? null : new GSData(dict);
        }

        protected IList GetList(string key)
        {
            object value = GetRaw(key);
            if (value is string || value is IDictionary<string, object>) return null;
            return value as IList;
        }

        public List<GSData> GetGSDataList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<GSData> result = new List<GSData>();
            foreach (object item in list)
            {
                if (item is GSData) result.Add((GSData)item);
                else if (item is IDictionary<string, object>) result.Add(new GSData((IDictionary<string, object>)item));
                else result.Add(null);
            }
            return result;
        }

        public List<string> GetStringList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<string> result = new List<string>();
            foreach (object item in list)
                result.Add(item == null ? null : (item is string ? (string)item : Convert.ToString(item, CultureInfo.InvariantCulture)));
            return result;
        }

        public List<long> GetLongList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<long> result = new List<long>();
            foreach (object item in list)
            {
                double d;
                result.Add(TryDouble(item, out d) ? (long)d : 0);
            }
            return result;
        }

        public List<int> GetIntList(string key)
        {
            List<long> longs = GetLongList(key);
            if (longs == null) return null;
            List<int> result = new List<int>(longs.Count);
            foreach (long l in longs) result.Add((int)l);
            return result;
        }

        public List<float> GetFloatList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<float> result = new List<float>();
            foreach (object item in list)
            {
                double d;
                result.Add(TryDouble(item, out d) ? (float)d : 0);
            }
            return result;
        }

        public List<double> GetDoubleList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<double> result = new List<double>();
            foreach (object item in list)
            {
                double d;
                result.Add(TryDouble(item, out d) ? d : 0);
            }
            return result;
        }

        public List<bool> GetBooleanList(string key)
        {
            IList list = GetList(key);
            if (list == null) return null;
            List<bool> result = new List<bool>();
            foreach (object item in list) result.Add(item is bool && (bool)item);
            return result;
        }
    }
}
