namespace IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Базовые параметры запроса списка
    /// </summary>
    public class BaseQueryParam
    {
        public long? inspectorate_Id { get; set; }
    }
}
