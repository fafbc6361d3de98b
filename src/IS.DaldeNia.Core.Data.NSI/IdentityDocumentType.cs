namespace IS.DaldeNia.Core.Data.NSI
{
    /// <summary>
    /// Вид документа, удостоверяющего личность (справочник НСИ)
    /// </summary>
    public class IdentityDocumentType
    {
        public long Id { get; set; }
        public int Code { get; set; }
        public string Name { get; set; }
    }
}
