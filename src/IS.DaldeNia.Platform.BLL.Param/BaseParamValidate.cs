using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.Platform.BLL.Param
{
    /// <summary>
    /// Параметры проверки объекта
    /// </summary>
    public class BaseParamValidate
    {
        public ExecuteType ExecuteType { get; set; }
    }
}
