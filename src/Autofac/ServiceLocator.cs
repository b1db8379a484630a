/*
 * Implements IServiceLocator by passing every Resolve<T> call straight to the Autofac container
 * supplied at construction.
 */
using Oblatix.CyveTor.Shared.Ioc;

namespace Autofac
{
    public class ServiceLocator : IServiceLocator
    {
        private readonly IContainer container;

        public ServiceLocator(IContainer container)
        {
            this.container = container;
        }

        public T Resolve<T>()
        {
            return container.Resolve<T>();
        }
    }
}
