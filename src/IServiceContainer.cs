/*
 * Registration by name and lookup by name are split into two separate interfaces.
 */
namespace Brilelin.PDA.Client.Common
{
    public interface IServiceContainer
    {
        void AddService(string serviceName,object serviceInstance);
        void RemoveService(string serviceName);
    }

    public interface IServiceLocator
    {
        object GetService(string serviceName);
    }
}
