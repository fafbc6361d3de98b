/*
 * Holds one sort instruction for a list: a field name and an OrderType. Both are set only by the
 * constructor.
 */
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Сортировка списка: поле и направление
    /// </summary>
    public class SortingValue
    {
        public SortingValue(string field, OrderType order)
        {
            Field = field;
            Order = order;
        }

        public string Field { get; private set; }

        public OrderType Order { get; private set; }
    }
}
