/*
 * Describes one stored document type. Its Name, the type's simple name without namespace, serves
 * as both the table name and the sequence name.
 */
using System;

namespace Shared.Storage.DocumentDb
{
    public class DocumentConfiguration
    {
        private DocumentConfiguration(Type documentType)
        {
            DocumentType = documentType;
        }

        public Type DocumentType { get; }

        public string Name => DocumentType.Name;

        public static DocumentConfiguration Create<TDocument>()
        {
            return new DocumentConfiguration(typeof(TDocument));
        }
    }
}
