/*
 * Checks the host–add-on contract with the test class itself acting as the host: it is the service
 * container, the service locator and the caller. The assembly attribute below names TestFactory
 * and TestInstaller, which one test loads by reflection in the required order: install, set the
 * locator, create the worker, execute, and then read the reported value. Other tests pin down the
 * argument checks of the attribute's constructor and how ExcuteBehavior.GetParam treats duplicate,
 * empty, null, missing and differently cased parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brilelin.PDA.Client.Common;
using Brilelin.PDA.Client.Common.Tests;
using Xunit;

[assembly: AssemblyEquipmentWorker(typeof(TestFactory), typeof(TestInstaller))]

namespace Brilelin.PDA.Client.Common.Tests
{
    public class TestInstaller : IPluginInstaller
    {
        public void Install(IServiceContainer container)
        {
            container.AddService("Prefix", "P-");
        }
    }

    public class TestFactory : IEquipmentWorkerFactory
    {
        public IServiceLocator PluginServiceLocator { get; set; }

        public IEquipmentWorker CreateWorker(IEquipmentCaller caller, ExcuteBehavior behaviorInfo)
        {
            // Reads "Prefix" through the locator, so TestInstaller must have run first.
            return new TestWorker { Caller = caller, Behavior = behaviorInfo, Prefix = (string)PluginServiceLocator.GetService("Prefix") };
        }
    }

    public class TestWorker : IEquipmentWorker
    {
        public IEquipmentCaller Caller;
        public ExcuteBehavior Behavior;
        public string Prefix;

        /// <summary>
        /// Reports completion directly and skips OnWorkinitialized; with prefix "P-" and code "42"
        /// it reports "P-42".
        /// </summary>
        public void Execute()
        {
            Caller.OnWorkCompleted(Prefix + Behavior.GetParam("code"));
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each fact, so services and completed start empty in every
    /// test.
    /// </summary>
    public class ContractTests : IServiceContainer, IServiceLocator, IEquipmentCaller
    {
        private readonly Dictionary<string, object> services = new Dictionary<string, object>();
        private string completed;

        void IServiceContainer.AddService(string serviceName, object serviceInstance) { services[serviceName] = serviceInstance; }
        void IServiceContainer.RemoveService(string serviceName) { services.Remove(serviceName); }
        object IServiceLocator.GetService(string serviceName) { return services[serviceName]; }
        /// <summary>
        /// Returns null because TestWorker never uses the work area.
        /// </summary>
        Control IEquipmentCaller.WorkControl { get { return null; } }
        void IEquipmentCaller.OnWorkinitialized() { }
        void IEquipmentCaller.OnWorkCompleted(string value) { completed = value; }
        void IEquipmentCaller.OnWorkCancel() { }

        private static EquipmentExcuteParam Param(string name, string value)
        {
            return new EquipmentExcuteParam { Name = name, Value = value, Direction = ParamDirection.Input };
        }

        [Fact]
        public void HostLoadsInstallsAndRunsTheDeclaredAddOn()
        {
            var attribute = (AssemblyEquipmentWorkerAttribute)Attribute.GetCustomAttribute(
                typeof(ContractTests).Assembly, typeof(AssemblyEquipmentWorkerAttribute));
            ((IPluginInstaller)Activator.CreateInstance(attribute.InstallerType)).Install(this);
            var factory = (IEquipmentWorkerFactory)Activator.CreateInstance(attribute.WorkerFactoryType);
            factory.PluginServiceLocator = this;
            var behavior = new ExcuteBehavior { BehaviorName = "Scan", Params = new[] { Param("code", "42") } };

            // Passing this as the caller routes OnWorkCompleted into completed, which the
            // assertion reads.
            factory.CreateWorker(this, behavior).Execute();

            Assert.Equal("P-42", completed);
        }

        [Fact]
        public void BadDeclarationsAreRefused()
        {
            // With both arguments null, the error names factoryType, so the factory argument is
            // checked first.
            Assert.Throws<ArgumentNullException>("factoryType",
                () => new AssemblyEquipmentWorkerAttribute(null, null));
            // A type that does not implement IEquipmentWorkerFactory is refused with
            // ArgumentException rather than ArgumentNullException.
            Assert.Throws<ArgumentException>("factoryType",
                () => new AssemblyEquipmentWorkerAttribute(typeof(TestInstaller), null));
            // In the same way, a type that does not implement IPluginInstaller is refused, and the
            // error names installerType.
            Assert.Throws<ArgumentException>("installerType",
                () => new AssemblyEquipmentWorkerAttribute(typeof(TestFactory), typeof(TestFactory)));
        }

        [Fact]
        public void GetParamRules()
        {
            var behavior = new ExcuteBehavior
            {
                BehaviorName = "Scan",
                Params = new[] { Param("code", "first"), Param("code", "second"), Param("empty", ""), Param("baud", null) }
            };

            // When names repeat, the first entry wins.
            Assert.Equal("first", behavior.GetParam("code"));
            // An empty value comes back unchanged; only an absent or null value is refused.
            Assert.Equal("", behavior.GetParam("empty"));
            // Matching is case-sensitive, so "Code" does not find "code".
            Assert.Throws<EquipmentExcuteException>(() => behavior.GetParam("Code"));
            // The message contains the behavior name ("Scan") and the name of the requested
            // parameter.
            Assert.Equal("使用该设备的Scan功能必须提供port参数",
                Assert.Throws<EquipmentExcuteException>(() => behavior.GetParam("port")).Message);
            // A parameter that is present with a null value fails with the same message as one
            // that is absent.
            Assert.Equal("使用该设备的Scan功能必须提供baud参数",
                Assert.Throws<EquipmentExcuteException>(() => behavior.GetParam("baud")).Message);
            // With Params left unassigned, the lookup still throws EquipmentExcuteException with
            // the usual message.
            Assert.Equal("使用该设备的Scan功能必须提供port参数",
                Assert.Throws<EquipmentExcuteException>(() => new ExcuteBehavior { BehaviorName = "Scan" }.GetParam("port")).Message);
        }
    }
}
