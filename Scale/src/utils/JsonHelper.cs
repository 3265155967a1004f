/*
 * Thin generic wrapper over Newtonsoft.Json's JsonConvert.DeserializeObject; the class constraint
 * lets a JSON null come back as null.
 */
using System;
using Newtonsoft.Json;

namespace Scale.utils
{
    /// <summary>
    /// JSON工具
    /// </summary>
    public static class JsonHelper
    {
        public static T DeserializeJsonToObject<T>(String json) where T : class
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
