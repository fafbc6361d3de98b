namespace IS.DaldeNia.Platform.Common.Const
{
    /// <summary>
    /// Тип сообщения проверки
    /// </summary>
    public enum MessageType
    {
        Error
    }
}
