/*
 * Builds an Autofac container from module assemblies and pre-made instances, then returns it
 * wrapped as a service locator. The WithAssembly and WithInstance calls only record their input in
 * two collections, and nothing reaches a container builder until Configure runs. Configure may
 * succeed only once per configurator, so all registrations must be made before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Oblatix.CyveTor.Shared.Helpers;
using Oblatix.CyveTor.Shared.Ioc;
using Shared.Storage.Sqlite;


namespace CyveTor.Client.Win.Migrator.Infrastructure
{
    public class ApplicationConfigurator
    {
        public ApplicationConfigurator WithAssembly(Assembly assembly)
        {
            // Registering an assembly twice would load its modules twice, so a repeat throws
            // instead.
            if (this.assemblies.Contains(assembly))
                throw new ApplicationException("Same assembly " + assembly + " cannot be registered twice.");

            this.assemblies.Add(assembly);
            
            return this;
        }


        public ApplicationConfigurator WithInstance(object instance)
        {
            return this.WithInstance(instance, instance.GetType());
        }


        public ApplicationConfigurator WithInstance<TService>(object instance)
        {
            return this.WithInstance(instance, typeof(TService));
        }


        public ApplicationConfigurator WithInstance(object instance, params Type[] serviceTypes)
        {
            if (instance == null) throw new ArgumentNullException(nameof(instance));

            List<Type> list;

            // Instances are keyed by their own equality, so calling WithInstance again with the
            // same object adds service types to its existing list rather than making a second
            // registration.
            if (!instanceServices.TryGetValue(instance, out list))
            {
                list = new List<Type>();
                this.instanceServices.Add(instance, list);
            }

            list.AddRange(serviceTypes);
            
            return this;
        }


        public IServiceLocator Configure()
        {
            if (configured)
                throw new ApplicationException($"{nameof(Configure)} method can be called once.");

            ContainerBuilder containerBuilder = new ContainerBuilder();
            IContainer container = null;

            // The lambda captures the variable and not its current null value, so resolving
            // IContainer after Build returns the finished container.
            containerBuilder.Register(_ => container).As<IContainer>();

            containerBuilder.RegisterType<SqliteDatabaseProvider>()
                .AsSelf()
                .As<ISqliteDatabaseProvider>();
            
            // In Autofac the last registration of a service becomes its default, so modules can
            // replace the SQLite provider above, and the instances registered next take precedence
            // over both.
            this.RegisterAssemblies(containerBuilder);
            
            instanceServices.Each(i =>
            {
                containerBuilder.RegisterInstance(i.Key).As(i.Value.ToArray());
            }); 
            
            container = containerBuilder.Build(ContainerBuildOptions.None);

            // The flag is set only after Build returns, so a failed build leaves the configurator
            // open for another attempt.
            this.configured = true;

            return new Autofac.ServiceLocator(container);
        }


        private void RegisterAssemblies(ContainerBuilder containerBuilder)
        {
            foreach (var assembly in this.assemblies)
                containerBuilder.RegisterAssemblyModules(assembly);
        }

        private readonly List<Assembly> assemblies = new List<Assembly>();
        private readonly Dictionary<object, List<Type>> instanceServices = new Dictionary<object, List<Type>>();

        private bool configured;
    }
}
