/*
 * Exposes a Revit sheet through ViewAdapterBase and adds the sheet number, which is read from and
 * written directly to the wrapped Revit sheet.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	[ExcludeFromCodeCoverage]
	public class ViewSheetAdapter : ViewAdapterBase<Autodesk.Revit.DB.ViewSheet>, IViewSheet
	{
		public string SheetNumber
		{
			get => Instance.SheetNumber;
			// Assigning the sheet number changes the Revit sheet itself; it is not cached in the
			// adapter.
			set => Instance.SheetNumber = value;
		}

		public ViewSheetAdapter(Autodesk.Revit.DB.ViewSheet instance)
			: base(instance)
		{
		}
	}
}
