/*
 * Generic bridge that Revit uses as an external command. It wraps Revit's command data or UI
 * application in adapter objects, each with a new ViewFactory, and forwards them to an
 * ICommandAdapter. Command logic can then be written against interfaces instead of Revit types.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    [ExcludeFromCodeCoverage]
    public class BaseExternalCommand<T> : RevitAdapter< T >, IExternalCommand, IExternalCommandAvailability where T : class, ICommandAdapter
    {
        public BaseExternalCommand( T instance )
            : base( instance )
        {
        }

        #region Public Methods
        /// <summary>
        /// Only commandData reaches the adapter; message and elements are left untouched, and the
        /// adapter's Result is converted back with ToRevit.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Instance.Execute( new ExternalCommandDataAdapter( commandData, new ViewFactory() ) ).ToRevit();
        }

        public bool IsCommandAvailable( UIApplication applicationData, CategorySet selectedCategories )
        {
            return Instance.IsCommandAvailable( new UIApplicationAdapter( applicationData, new ViewFactory() ) );
        }
        #endregion
    }
}
