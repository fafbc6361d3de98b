namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy
{
    /// <summary>
    /// Стратегия получения экземпляра для создания
    /// </summary>
    public interface IGetItemForCreateStrategy<T>
    {
        T Get();
    }
}
