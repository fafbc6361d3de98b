namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Инспекция; код 0 у главной инспекции
    /// </summary>
    public class Inspectorate
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Code { get; set; }
        public bool IsMain { get; set; }
        public int RegionCode { get; set; }
    }
}
