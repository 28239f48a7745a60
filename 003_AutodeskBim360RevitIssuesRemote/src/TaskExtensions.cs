namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <summary>
///     Contains extension methods for sequences of tasks.
/// </summary>
public static class TaskExtensions
{
    /// <summary>
    ///     Enumerates the tasks one at a time, awaiting each before the next is taken, so a lazy sequence runs its work in order.
    /// </summary>
    public static async Task<IReadOnlyList<T>> ChainSequentiallyAsync<T>(this IEnumerable<Task<T>> tasks, CancellationToken cancellationToken)
    {
        var results = new List<T>();
        foreach (var task in tasks)
        {
            cancellationToken.ThrowIfCancellationRequested();
            results.Add(await task.ConfigureAwait(false));
        }

        return results;
    }
}
