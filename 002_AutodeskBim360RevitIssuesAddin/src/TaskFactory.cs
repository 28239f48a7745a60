/*
 * Starts asynchronous work on the thread pool through Task.Run, so callers get an injectable way
 * to begin background tasks without awaiting them.
 */
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    #region Class TaskFactory

    public class TaskFactory : ITaskFactory
    {
        /// <summary>
        /// Runs a task.
        /// </summary>
        /// <param name="t">The Func task to run.</param>
        public void Run(System.Func<System.Threading.Tasks.Task> t)
        {
            System.Threading.Tasks.Task.Run(t);
        }
    }

    #endregion Class TaskFactory
}
