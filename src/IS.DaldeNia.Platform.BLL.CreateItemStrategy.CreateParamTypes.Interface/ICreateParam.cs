using System.Collections.Generic;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    /// <summary>
    /// Начальные значения нового объекта по именам свойств
    /// </summary>
    public interface ICreateParam
    {
        IDictionary<string, object> Values { get; }
    }
}
