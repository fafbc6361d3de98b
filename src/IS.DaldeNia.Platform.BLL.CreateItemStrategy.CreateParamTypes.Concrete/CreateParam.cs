/*
 * Holds a new object's initial values by property name; the dictionary is created once with the
 * object and can be filled but not replaced.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete
{
    /// <summary>
    /// Начальные значения нового объекта, передаваемые формой
    /// </summary>
    public class CreateParam : ICreateParam
    {
        public IDictionary<string, object> Values { get; } = new Dictionary<string, object>();
    }
}
