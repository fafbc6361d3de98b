namespace IS.DaldeNia.Core.Configuration
{
    /// <summary>
    /// Настройки текущего запуска; задаются программой при старте
    /// </summary>
    public static class Current
    {
        /// <summary>
        /// Код региона
        /// </summary>
        public static byte RegionCode { get; set; }

        /// <summary>
        /// Строка подключения к базе данных SQLite
        /// </summary>
        public static string ConnectionString { get; set; }
    }
}
