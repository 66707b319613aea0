/*
 * A worker runs its job through Execute, which takes no arguments.
 */
namespace Brilelin.PDA.Client.Common
{
    public interface IEquipmentWorker
    {
        void Execute();
    }
}
