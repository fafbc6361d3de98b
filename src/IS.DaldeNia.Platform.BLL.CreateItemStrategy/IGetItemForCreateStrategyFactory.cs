namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy
{
    /// <summary>
    /// Фабрика, выбирающая стратегию получения экземпляра для создания
    /// </summary>
    public interface IGetItemForCreateStrategyFactory<T>
    {
        T GetItemForCreate();
    }
}
