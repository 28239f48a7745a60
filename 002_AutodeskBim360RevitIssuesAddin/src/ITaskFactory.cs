using System;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    ///     Allows for injecting mock Task factories for unit testing.
    /// </summary>
    public interface ITaskFactory
    {
        /// <summary>
        ///     Run the specified task.
        /// </summary>
        /// <param name="t"> The task to... uh... run. </param>
        void Run(Func<Task> t);
    }
}
