/*
 * Wraps a Revit external server behind IExternalServer, forwarding the server id and name lookups.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

[ExcludeFromCodeCoverage]
public class ExternalServerAdapter : RevitAdapter<
  Revit.DB.ExternalService.IExternalServer>, IExternalServer
{
  public ExternalServerAdapter( Revit.DB.ExternalService.IExternalServer instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public Guid GetServerId() => Instance.GetServerId();

  /// <inheritdoc />
  public string GetName() => Instance.GetName();
}
