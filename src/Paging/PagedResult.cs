namespace LANBEREX.VendorContext.Core.Paging;

/// <summary>
/// A generic container for returning paged query results.
/// </summary>
/// <typeparam name="T">The record type of each item on the page.</typeparam>
/// <remarks>
/// <para>
/// Any endpoint that returns a page of results can use the same shape —
/// <c>{ Items, TotalCount }</c> — for every paged response in the service.
/// </para>
/// <para>
/// Use <see cref="TotalCount"/> to compute page boundaries; <see cref="Items"/> is the slice of
/// data for the requested page.
/// </para>
/// </remarks>
public sealed class PagedResult<T>
{
    /// <summary>The current page of results.</summary>
    public required IReadOnlyList<T> Items { get; init; }

    /// <summary>Total number of matching items across all pages.</summary>
    public required int TotalCount { get; init; }
}
