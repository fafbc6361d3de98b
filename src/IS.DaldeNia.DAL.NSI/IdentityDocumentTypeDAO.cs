/*
 * Looks up identity document types by their numeric code through the generic AbstractDAO set.
 */
using System.Linq;
using IS.DaldeNia.Core.Data.NSI;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    /// <summary>
    /// DAO видов документов, удостоверяющих личность
    /// </summary>
    public class IdentityDocumentTypeDAO : AbstractDAO<IdentityDocumentType>, IIdentityDocumentTypeDAO
    {
        public IdentityDocumentTypeDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public IdentityDocumentType GetByCode(int code)
        {
            // Null when no type has this code; if codes repeat, whichever row comes first is
            // returned.
            return Set.FirstOrDefault(x => x.Code == code);
        }
    }
}
