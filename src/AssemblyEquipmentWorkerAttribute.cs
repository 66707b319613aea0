/*
 * Marks an assembly with the worker factory type it supplies and, optionally, an installer type.
 * Both types are checked against the required interfaces when the attribute is constructed.
 */
using System;

namespace Brilelin.PDA.Client.Common
{
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyEquipmentWorkerAttribute : Attribute
    {
        public AssemblyEquipmentWorkerAttribute(Type factoryType, Type installerType)
        {
            // A null factory is rejected, but the installer may be null, which means the assembly
            // supplies no installer.
            if (factoryType == null) throw new ArgumentNullException("factoryType");
            if (!typeof(IEquipmentWorkerFactory).IsAssignableFrom(factoryType))
                throw new ArgumentException("传入类型必须实现IEquipmentWorkerFactory接口", "factoryType");

            if (installerType != null && !typeof(IPluginInstaller).IsAssignableFrom(installerType))
                throw new ArgumentException("传入类型必须实现IPluginInstaller接口", "installerType");

            WorkerFactoryType = factoryType;
            InstallerType = installerType;
        }

        public Type WorkerFactoryType { get; set; }
        public Type InstallerType { get; set; }
    }
}
