namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Права вошедшего пользователя: инспектор, от имени которого он работает
    /// </summary>
    public class UserRights
    {
        public long Inspector_Id { get; set; }
    }
}
