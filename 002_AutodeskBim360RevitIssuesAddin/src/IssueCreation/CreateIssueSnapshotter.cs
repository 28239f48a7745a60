/*
 * Produces a JPEG snapshot of the active view with a temporary pin drawn at the picked 3D point.
 * TakeSnapshot first adds the pin as an in-canvas control inside a committed transaction. It then
 * exports the current view to a uniquely named temp file, reads that file's bytes back, and
 * removes both the file and the pin. File access, export options, Revit adapters and point
 * creation all come through injected factories, and no state is kept between calls.
 */
using System;
using System.IO;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Extensions;
using IAdapterFactory = Autodesk.Bim360.RevitAPI.Adapters.Factories.IAdapterFactory;
using IDocument = Autodesk.Bim360.RevitAPI.Adapters.DB.IDocument;
using ITemporaryGraphicsManager = Autodesk.Bim360.RevitAPI.Adapters.DB.ITemporaryGraphicsManager;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class CreateIssueSnapshotter : ICreateIssueSnapshotter
    {
        private readonly IFile _file;
        private readonly IImageExportOptionsFactory _imageExportOptionsFactory;
        private readonly IAdapterFactory _adapterFactory;
        private readonly IXYZFactory _xyzFactory;

        public CreateIssueSnapshotter(
            IFile file,
            IImageExportOptionsFactory imageExportOptionsFactory,
            IAdapterFactory adapterFactory,
            IXYZFactory xyzFactory)
        {
            file.IsNotNull(nameof(file));
            imageExportOptionsFactory.IsNotNull(nameof(imageExportOptionsFactory));
            adapterFactory.IsNotNull(nameof(adapterFactory));
            xyzFactory.IsNotNull(nameof(xyzFactory));

            _file = file;
            _imageExportOptionsFactory = imageExportOptionsFactory;
            _adapterFactory = adapterFactory;
            _xyzFactory = xyzFactory;
        }

        /// <summary>
        /// Returns the raw bytes of the exported image file, so the result is whatever encoding the
        /// export options chose.
        /// </summary>
        public byte[] TakeSnapshot(IDocument document, IPicked3DReference picked3DReference)
        {
            document.IsNotNull(nameof(document));
            picked3DReference.IsNotNull(nameof(picked3DReference));

            // The same manager instance is used both to add and to remove the pin, so the control
            // id returned below stays valid for removal.
            ITemporaryGraphicsManager temporaryGraphicsManager = _adapterFactory.TemporaryGraphics.GetManager(document);
            // The pin goes into the active view because the export below captures only the current
            // view.
            int pinControlId = AddPinControlAtCreationPoint(
                document,
                document.ActiveView.Id,
                picked3DReference,
                temporaryGraphicsManager);

            // The options are built before the try block, so the finally block can use their
            // FilePath.
            Autodesk.Bim360.RevitAPI.Adapters.DB.IImageExportOptions imageExportOptions = GetImageExportOptions();
            try
            {
                document.ExportImage(imageExportOptions);
                return _file.ReadAllBytes(imageExportOptions.FilePath);
            }
            finally
            {
                // The finally block runs whether the export or the read succeeds or throws, so the
                // temp image is deleted and the pin removed in both cases.
                _file.Delete(imageExportOptions.FilePath);
                temporaryGraphicsManager.RemoveControl(pinControlId);
            }
        }

        /// <summary>
        /// Returns the id that the temporary graphics manager assigns to the new control, and
        /// TakeSnapshot later passes it to RemoveControl.
        /// </summary>
        private int AddPinControlAtCreationPoint(
            IDocument document,
            Autodesk.Bim360.RevitAPI.Adapters.DB.IElementId activeViewId,
            IPicked3DReference picked3DReference,
            ITemporaryGraphicsManager temporaryGraphicsManager)
        {
            // The pin is placed at the reference's global coordinates.
            Autodesk.Bim360.RevitAPI.Adapters.DB.IXYZ insertPoint = _xyzFactory.Create(
                picked3DReference.GlobalX, picked3DReference.GlobalY, picked3DReference.GlobalZ);

            int result;
            // Adding the control is wrapped in a transaction that is started and committed here,
            // and disposed by the using block.
            using (Autodesk.Bim360.RevitAPI.Adapters.DB.ITransaction transaction = _adapterFactory.CreateTransaction(document))
            {
                transaction.Start("Revit Issues Addin - Add temporary pin at issue creation point for snapshot");

                Autodesk.Bim360.RevitAPI.Adapters.DB.IInCanvasControlData pin =
                    _adapterFactory.TemporaryGraphics.CreateInCanvasControlData(GetSnapshotPinImagePath(), insertPoint);

                result = temporaryGraphicsManager.AddControl(pin, activeViewId);

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Exports the current view only, zoomed to fit the page, at a pixel size of 1920.
        /// </summary>
        private Autodesk.Bim360.RevitAPI.Adapters.DB.IImageExportOptions GetImageExportOptions()
        {
            Autodesk.Bim360.RevitAPI.Adapters.DB.IImageExportOptions imageExportOptions = _imageExportOptionsFactory.Create();
            imageExportOptions.ExportRange = RevitAPI.Adapters.DB.ExportRange.CurrentView;
            imageExportOptions.ZoomType = RevitAPI.Adapters.DB.ZoomFitType.FitToPage;
            imageExportOptions.PixelSize = 1920;
            // Path.GetTempPath ends with a directory separator, so plain concatenation gives a
            // valid path, and the new GUID gives each call its own file name.
            imageExportOptions.FilePath = Path.GetTempPath() + Guid.NewGuid().ToString() + ".jpg";
            return imageExportOptions;
        }

        /// <summary>
        /// Resolves the pin bitmap relative to the loaded assembly's location rather than the
        /// working directory.
        /// </summary>
        private string GetSnapshotPinImagePath()
        {
            string assemblyPath = GetType().Assembly.Location;
            string assemblyDirPath = Path.GetDirectoryName(assemblyPath);
            string temporaryGraphicsDir = "TemporaryGraphics";
            string bitmapName = "SnapshotPin.bmp";
            // For an assembly in <dir>, this gives <dir>\TemporaryGraphics\SnapshotPin.bmp.
            return Path.Combine(assemblyDirPath, temporaryGraphicsDir, bitmapName);
        }
    }
}
