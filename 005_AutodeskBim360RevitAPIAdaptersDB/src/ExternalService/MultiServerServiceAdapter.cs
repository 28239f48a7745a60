/*
 * Wraps Revit's multi-server external service. Server ids pass through as Guids and id lists as
 * IList<Guid>. Servers cross the adapter boundary as adapters: AddServer unwraps one and GetServer
 * wraps a new ExternalServerAdapter. Dispose releases the wrapped Revit service.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

[ExcludeFromCodeCoverage]
public sealed class MultiServerServiceAdapter
  : RevitAdapter<
  Revit.DB.ExternalService.MultiServerService>, IMultiServerService
{
  public MultiServerServiceAdapter(
    Revit.DB.ExternalService.MultiServerService instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public void RemoveServer( Guid serverId ) =>
    Instance.RemoveServer( serverId );

  public IList<Guid> GetActiveServerIds()
  { 
    // Returns the list Revit gives back without wrapping it.
    return Instance.GetActiveServerIds();
  }

  /// <inheritdoc />
  public IList<Guid> GetRegisteredServerIds() =>
    Instance.GetRegisteredServerIds();

  /// <inheritdoc />
  public void SetActiveServers( IList<Guid> serverIds ) =>
    Instance.SetActiveServers( serverIds );

  /// <inheritdoc />
  public void AddServer( IExternalServer server )
  {
    // The null check runs before ToRevit, so a null server fails with the parameter name.
    if ( server == null ) {
      throw new ArgumentNullException( nameof( server ) );
    }

    // Only servers backed by a Revit IExternalServer can be added.
    var revitExternalServer = server.ToRevit<
      Revit.DB.ExternalService.IExternalServer>();
    Instance.AddServer( revitExternalServer );
  }

  /// <inheritdoc />
  public IExternalServer GetServer( Guid serverId ) =>
    new ExternalServerAdapter( Instance.GetServer( serverId ) );

  /// <inheritdoc />
  public void Dispose() => Instance.Dispose();
}
