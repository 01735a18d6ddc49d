#region

using System.Collections;

#endregion

namespace MvcToolbox
{
    /// <summary>
    /// The PagedList interface.
    /// </summary>
    public interface IPagedList : IEnumerable
    {
        /// <summary>
        ///   The page index.
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        ///   The page size.
        /// </summary>
        int PageSize { get; }

        /// <summary>
        ///   The total count.
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        ///   The total pages.
        /// </summary>
        int TotalPages { get; }

        /// <summary>
        ///   The has previous page.
        /// </summary>
        bool HasPreviousPage { get; }

        /// <summary>
        ///   The has next page.
        /// </summary>
        bool HasNextPage { get; }
    }
}
