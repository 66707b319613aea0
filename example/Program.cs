// The library's one short example. ScannerInstaller, ScannerFactory and ScannerWorker are an add-on;
// Services, Screen and Main play the host program's part: they load the add-on and run it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brilelin.PDA.Client.Common;
using Example;

[assembly: AssemblyEquipmentWorker(typeof(ScannerFactory), typeof(ScannerInstaller))]

namespace Example
{
    /// <summary>
    /// Runs before any worker is created; the string it registers under "Prefix" is what
    /// ScannerFactory reads, so both must use that key.
    /// </summary>
    public class ScannerInstaller : IPluginInstaller
    {
        public void Install(IServiceContainer container) { container.AddService("Prefix", "LOT-"); }
    }

    public class ScannerFactory : IEquipmentWorkerFactory
    {
        public IServiceLocator PluginServiceLocator { get; set; }

        /// <summary>
        /// Needs PluginServiceLocator assigned and the installer already run, because Services
        /// throws KeyNotFoundException for an unknown name.
        /// </summary>
        public IEquipmentWorker CreateWorker(IEquipmentCaller caller, ExcuteBehavior behaviorInfo)
        {
            var prefix = (string)PluginServiceLocator.GetService("Prefix");
            return new ScannerWorker { Caller = caller, Behavior = behaviorInfo, Prefix = prefix };
        }
    }

    public class ScannerWorker : IEquipmentWorker
    {
        public IEquipmentCaller Caller;
        public ExcuteBehavior Behavior;
        public string Prefix;

        /// <summary>
        /// Reports initialization before reading parameters; an empty code then cancels, and any
        /// other code completes with the prefix prepended, so prefix "LOT-" and code "42" give
        /// "LOT-42".
        /// </summary>
        public void Execute()
        {
            Caller.OnWorkinitialized();
            var code = Behavior.GetParam("code");
            // Each run adds a box to the caller's control, so repeated runs on one Screen
            // accumulate boxes.
            Caller.WorkControl.Controls.Add(new TextBox { Text = code });
            if (code.Length == 0)
                Caller.OnWorkCancel();
            else
                Caller.OnWorkCompleted(Prefix + code);
        }
    }

    /// <summary>
    /// One dictionary serves both roles: installers write through IServiceContainer and factories
    /// read through IServiceLocator.
    /// </summary>
    public class Services : IServiceContainer, IServiceLocator
    {
        private readonly Dictionary<string, object> services = new Dictionary<string, object>();
        /// <summary>
        /// Adding an existing name replaces its value instead of throwing.
        /// </summary>
        public void AddService(string serviceName, object serviceInstance) { services[serviceName] = serviceInstance; }
        public void RemoveService(string serviceName) { services.Remove(serviceName); }
        public object GetService(string serviceName) { return services[serviceName]; }
    }

    public class Screen : IEquipmentCaller
    {
        /// <summary>
        /// Created once per Screen, so every worker gets the same panel.
        /// </summary>
        private readonly Panel panel = new Panel();
        public Control WorkControl { get { return panel; } }
        public void OnWorkinitialized() { Console.WriteLine("initialized"); }
        public void OnWorkCompleted(string value) { Console.WriteLine("completed: " + value); }
        public void OnWorkCancel() { Console.WriteLine("cancelled"); }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            try
            {
                // The host finds the add-on's two types through the assembly attribute at the top
                // of this file; Activator.CreateInstance needs a public parameterless constructor
                // on each.
                var attribute = (AssemblyEquipmentWorkerAttribute)Attribute.GetCustomAttribute(
                    typeof(Program).Assembly, typeof(AssemblyEquipmentWorkerAttribute));
                var services = new Services();
                ((IPluginInstaller)Activator.CreateInstance(attribute.InstallerType)).Install(services);
                var factory = (IEquipmentWorkerFactory)Activator.CreateInstance(attribute.WorkerFactoryType);
                factory.PluginServiceLocator = services;
                // args[0] is the behavior name, and each later argument splits at its first '='
                // only, so "code=A=B" gives name "code" and value "A=B".
                var parameters = args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)).Select(pair =>
                    new EquipmentExcuteParam { Name = pair[0], Value = pair[1], Direction = ParamDirection.Input });
                var behavior = new ExcuteBehavior { BehaviorName = args[0], Params = parameters.ToArray() };
                factory.CreateWorker(new Screen(), behavior).Execute();
            }
            catch (EquipmentException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
