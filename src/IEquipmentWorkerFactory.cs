/*
 * Builds workers from a caller and a behavior, using a settable service locator.
 */
namespace Brilelin.PDA.Client.Common
{
    public interface IEquipmentWorkerFactory
    {
        IServiceLocator PluginServiceLocator { get; set; }
        IEquipmentWorker CreateWorker(IEquipmentCaller caller, ExcuteBehavior behaviorInfo);
    }
}
