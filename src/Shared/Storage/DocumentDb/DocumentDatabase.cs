/*
 * Base class for document stores. Each document type must be registered with Configure before a
 * derived class can look up its configuration.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Storage.DocumentDb
{
    public abstract class DocumentDatabase
    {
        private readonly Dictionary<Type, DocumentConfiguration> configurations = new Dictionary<Type, DocumentConfiguration>();

        public void Configure(DocumentConfiguration configuration)
        {
            // A later configuration for the same type replaces the earlier one.
            configurations[configuration.DocumentType] = configuration;
        }

        public abstract Task CreateAsync<TDocument>(TDocument document, CancellationToken cancellationToken);

        protected DocumentConfiguration GetConfiguration(Type documentType)
        {
            // The dictionary indexer throws KeyNotFoundException for a type that was never
            // configured.
            return configurations[documentType];
        }
    }
}
