/*
 * Holds what every logic object for one entity type shares: the user's rights, the unit of work
 * and the current inspector, loaded once per instance. GetAll asks the list DAO for a query built
 * from parameters that subclasses can default, then builds an OrderBy or OrderByDescending call
 * over the default sort field as an expression and runs it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Базовая логика над объектами одного типа: текущий инспектор и список
    /// </summary>
    public abstract class BaseBLL<T> where T : class, new()
    {
        protected List<UserRights> _userRights;
        protected UnitOfWorkBase uow;
        /// <summary>
        /// Cached after the first read, so each instance queries the inspector at most once.
        /// </summary>
        private Inspector _currentUserInspector;

        public BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            _userRights = userRights;
            this.uow = uow;
        }

        /// <summary>
        /// Инспектор вошедшего пользователя, с его инспекцией
        /// </summary>
        protected Inspector CurrentUserInspector
        {
            get
            {
                if (_currentUserInspector == null)
                {
                    // Only the first rights entry is used; an empty list makes First throw
                    // InvalidOperationException.
                    long inspectorId = _userRights.First().Inspector_Id;
                    // The inspectorate is included so rights checks can read IsMain without
                    // another query; Single throws when no inspector has this id.
                    _currentUserInspector = uow.Context.Set<Inspector>().Include(x => x.Inspectorate).Single(x => x.Id == inspectorId);
                }
                return _currentUserInspector;
            }
        }

        protected Inspectorate CurrentUserInspectorate
        {
            get { return CurrentUserInspector.Inspectorate; }
        }

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        /// <summary>
        /// DAO списка; по умолчанию все записи
        /// </summary>
        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            // Subclasses override this to return a DAO whose GetAll filters by the query
            // parameters.
            return GetDAOFactory().GetDAO<AbstractDAO<T>, IAbstractGetAllDAO>();
        }

        protected virtual SortingValue DefaultSortGetAll()
        {
            // The name must be a property of T, or Expression.Property throws while GetAll builds
            // the sort.
            return new SortingValue("Id", OrderType.Asc);
        }

        protected virtual BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            return param;
        }

        /// <summary>
        /// Список по параметрам, дополненным значениями по умолчанию, в сортировке по умолчанию
        /// </summary>
        public List<T> GetAll(BaseQueryParam param)
        {
            // The DAO must return an IQueryable<T>, or the cast throws.
            IQueryable<T> query = (IQueryable<T>)GetAllDAO().GetAll(SetDefaultValuesBaseQueryParamForGetAll(param));
            SortingValue sort = DefaultSortGetAll();
            ParameterExpression parameter = Expression.Parameter(typeof(T));
            MemberExpression field = Expression.Property(parameter, sort.Field);
            // Example: SortingValue("Id", OrderType.Asc) yields Queryable.OrderBy<T, long>(query,
            // x => x.Id); the key type comes from the property, so any field type fits.
            MethodCallExpression orderBy = Expression.Call(typeof(Queryable), sort.Order == OrderType.Asc ? "OrderBy" : "OrderByDescending",
                new[] { typeof(T), field.Type }, query.Expression, Expression.Quote(Expression.Lambda(field, parameter)));
            // The sort is appended to the DAO query, so the database orders the rows before ToList
            // runs it.
            return query.Provider.CreateQuery<T>(orderBy).ToList();
        }
    }
}
