/*
 * Maps document-folder keys, and MD5 hashes of those keys, to a document type and then to a
 * localized display name. The static constructor builds all three lookup tables once. A caller
 * holding only a key hash resolves it through GetDisplayKeyFromKeyHash and then
 * GetDisplayNameFromKeyHash, and an unknown hash yields null at each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class DocumentFolderKeys
    {
        /// <summary>
        /// Runs after the static field initializers below, so WebSites, Files and both document
        /// type strings are already set when the tables are filled; the hash table comes last
        /// because it is derived from DocumentTypesByKey.
        /// </summary>
        static DocumentFolderKeys()
        {
            var documentTypesByKey = new Dictionary<string, string>();
            documentTypesByKey.Add(WebSites, WebSiteDocumentType);
            documentTypesByKey.Add(Files, FileDocumentType);
            DocumentTypesByKey = documentTypesByKey;

            var displayNamesByDocumentType = new Dictionary<string, string>();
            displayNamesByDocumentType.Add(WebSiteDocumentType, StringResources.Lookup(19097));
            displayNamesByDocumentType.Add(FileDocumentType, StringResources.Lookup(19055));
            DisplayNamesByDocumentType = displayNamesByDocumentType;

            DocumentTypesByKeyHash = DocumentTypesByKey.ToDictionary(pair => GetKeyHashFromKey(pair.Key), pair => pair.Value);
        }

        private static readonly string WebSiteDocumentType = Oblatix.ManicTime.Shared.DocumentTracking.DocumentTypes.WebSite;
        private static readonly string FileDocumentType = Oblatix.ManicTime.Shared.DocumentTracking.DocumentTypes.File;

        public static readonly string WebSites = WebSiteDocumentType + "Folder";
        public static readonly string Files = FileDocumentType + "Folder";

        private static readonly Dictionary<string, string> DocumentTypesByKey;

        private static readonly Dictionary<string, string> DisplayNamesByDocumentType;

        private static readonly Dictionary<string, string> DocumentTypesByKeyHash;

        /// <summary>
        /// Returns the document type stored for the hash, or null when the hash is unknown; a null
        /// hash makes TryGetValue throw.
        /// </summary>
        public static string GetDisplayKeyFromKeyHash(string keyHash)
        {
            string displayKey = null;
            DocumentTypesByKeyHash.TryGetValue(keyHash, out displayKey);
            return displayKey;
        }

        public static string GetDisplayNameFromKeyHash(string keyHash)
        {
            var documentType = GetDisplayKeyFromKeyHash(keyHash);

            if (documentType != null)
            {
                return DisplayNamesByDocumentType.GetValueOrDefault(documentType);
            }

            return null;
        }

        /// <summary>
        /// Produces 32 lowercase hex characters from the MD5 of the key's UTF-8 bytes; lookups
        /// compare ordinally, so an uppercase hash of the same key finds nothing.
        /// </summary>
        public static string GetKeyHashFromKey(string key)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(key)));
        }
    }
}
