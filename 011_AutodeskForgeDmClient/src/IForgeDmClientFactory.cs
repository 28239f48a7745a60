using Autodesk.Http.DevPortal;

namespace Autodesk.Forge.Dm.Client
{
    /// <summary>
    /// Creates <see cref="IForgeDmClient"/> instances on a configured request pipeline.
    /// </summary>
    public interface IForgeDmClientFactory : IOAuth2ClientFactoryPattern<IForgeDmClient>
    {
    }
}
