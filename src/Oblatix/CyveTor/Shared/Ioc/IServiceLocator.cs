/*
 * Contract for resolving a service instance of type T by its type.
 */
namespace Oblatix.CyveTor.Shared.Ioc
{
    public interface IServiceLocator
    {
        T Resolve<T>();
    }
}
