using System.Collections.Generic;
using System.Text.Json;

namespace IS.DaldeNia.Platform.BLL.Param
{
    /// <summary>
    /// Значения, переданные рядом с объектом: по имени, в виде JSON
    /// </summary>
    public class QueryParamDeserialize
    {
        private Dictionary<string, string> _values;

        public QueryParamDeserialize(Dictionary<string, string> values = null)
        {
            _values = values ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Значение по имени; значение по умолчанию, если оно не передано
        /// </summary>
        public T Get<T>(string name)
        {
            string json;
            return _values.TryGetValue(name, out json) ? JsonSerializer.Deserialize<T>(json) : default(T);
        }
    }
}
