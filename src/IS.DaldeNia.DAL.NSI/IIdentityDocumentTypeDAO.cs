using IS.DaldeNia.Core.Data.NSI;

namespace IS.DaldeNia.DAL.NSI
{
    /// <summary>
    /// DAO видов документов, удостоверяющих личность
    /// </summary>
    public interface IIdentityDocumentTypeDAO
    {
        IdentityDocumentType GetByCode(int code);
    }
}
