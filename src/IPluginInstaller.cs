/*
 * Installers register services by adding them to the container they are given.
 */
namespace Brilelin.PDA.Client.Common
{
    public interface IPluginInstaller
    {
        void Install(IServiceContainer container);
    }
}
