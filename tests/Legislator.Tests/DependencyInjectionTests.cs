/*
 * Declares sample types named to match or miss the registrar's suffixes, then scans this test
 * assembly into the shared DependencyInjectionController container. ScanSampleController matches
 * "Controller" and must resolve to a new instance each time. ScanSampleControllerSingleton matches
 * "ControllerSingleton", must resolve to one shared instance, and gets a ScanSampleController
 * through its constructor. The test expects neither MismatchedController, whose interface is
 * IOtherName, nor the abstract AbstractSampleController to resolve.
 */
using System.Linq;
using Legislator.DependencyInjection;
using Xunit;

namespace Legislator.Tests
{
    public interface IScanSampleController { }
    public class ScanSampleController : IScanSampleController { }

    public interface IScanSampleControllerSingleton { IScanSampleController Inner { get; } }
    public class ScanSampleControllerSingleton : IScanSampleControllerSingleton
    {
        public ScanSampleControllerSingleton(IScanSampleController inner) => Inner = inner;
        public IScanSampleController Inner { get; }
    }

    public interface IOtherName { }
    public class MismatchedController : IOtherName { }

    public interface IAbstractSampleController { }
    public abstract class AbstractSampleController : IAbstractSampleController { }

    public class DependencyInjectionTests
    {
        /// <summary>
        /// ScanSampleController ends only with the first suffix, and ScanSampleControllerSingleton
        /// only with the second.
        /// </summary>
        static readonly AppendToContainerClassWhoseNameEndsWith[] Suffixes =
        {
            new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
            new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true },
        };

        [Fact]
        public void RegistrarScanRegistersBySuffixAndSurvivesASecondScan()
        {
            var di = DependencyInjectionController.Instance;
            var assembly = typeof(DependencyInjectionTests).Assembly;

            // The count 2 is the two sample types the first scan is expected to register.
            Assert.Equal(2, di.InitializeAssemblyControllers(assembly, Suffixes));

            var singleton = di.GetInstance<IScanSampleControllerSingleton>();
            Assert.Same(singleton, di.GetInstance<IScanSampleControllerSingleton>());
            // Two resolutions giving different objects show that the Singleton = false entry
            // creates a new instance per call.
            Assert.NotSame(di.GetInstance<IScanSampleController>(), di.GetInstance<IScanSampleController>());
            Assert.IsType<ScanSampleController>(singleton.Inner);

            // A second registrar scanning the same assembly leaves the container and its singletons working.
            di.InitializeAssemblyControllers(assembly, Suffixes);
            Assert.Same(singleton, di.GetInstance<IScanSampleControllerSingleton>());
            // Single shows the second scan added no duplicate registration for the controller.
            Assert.Single(di.GetAllInstances<IScanSampleController>());
            Assert.Empty(di.GetAllInstances<IOtherName>());
            Assert.Empty(di.GetAllInstances<IAbstractSampleController>());
        }
    }
}
