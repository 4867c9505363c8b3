/*
 * Registers LegalActTypeProvider with Castle Windsor as the singleton implementation of
 * ILegalActTypeProvider, so every component resolving that interface from the container gets one
 * shared instance and shares its cache of legal act types.
 */
using Solmeren.Domain.LegalActs.Providers;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace Solmeren.Domain.LegalActs.Containers
{
    /// <summary>
    /// Klasa konfiguracyjna implementująca instalator pakietu obsługi rodzaju aktu prawnego.
    /// </summary>
    public class WindsorLegalActTypeInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                                   Component.For<ILegalActTypeProvider>().ImplementedBy<LegalActTypeProvider>().LifeStyle.
                                       Singleton
                              );
        }
    }
}
