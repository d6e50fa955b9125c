// Stand-in for the maker's shared library (ObdeNix.Common): JSON through Newtonsoft.Json.
using Newtonsoft.Json;

namespace ObdeNix.Common.Base
{
    public static class JsonConvert2
    {
        public static T DeserializeObject4<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// One line, never indented: the speech store keeps one item per line.
        /// </summary>
        public static string SerializeObject3(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None);
        }
    }
}
