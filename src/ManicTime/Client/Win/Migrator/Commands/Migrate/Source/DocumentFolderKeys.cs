using System.Collections.Generic;
using System.Linq;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class DocumentFolderKeys
    {
        static DocumentFolderKeys()
        {
            var documentTypesByKey = awe.gqv();
            awf.gqx(documentTypesByKey, WebSites, WebSiteDocumentType);
            awf.gqx(documentTypesByKey, Files, FileDocumentType);
            DocumentTypesByKey = documentTypesByKey;

            var displayNamesByDocumentType = awe.gqv();
            awf.gqx(displayNamesByDocumentType, WebSiteDocumentType, StringResources.Lookup(19097));
            awf.gqx(displayNamesByDocumentType, FileDocumentType, StringResources.Lookup(19055));
            DisplayNamesByDocumentType = displayNamesByDocumentType;

            DocumentTypesByKeyHash = DocumentTypesByKey.ToDictionary(pair => oy.ecm(awh.grb(ref pair)), pair => SingletonHolder001.grd(ref pair));
        }

        private static readonly string WebSiteDocumentType = Oblatix.ManicTime.Shared.DocumentTracking.DocumentTypes.WebSite;
        private static readonly string FileDocumentType = Oblatix.ManicTime.Shared.DocumentTracking.DocumentTypes.File;

        public static readonly string WebSites = SingletonHolder002.grf(WebSiteDocumentType);
        public static readonly string Files = SingletonHolder002.grf(FileDocumentType);

        private static readonly Dictionary<string, string> DocumentTypesByKey;

        private static readonly Dictionary<string, string> DisplayNamesByDocumentType;

        private static readonly Dictionary<string, string> DocumentTypesByKeyHash;

        public static string GetDisplayKeyFromKeyHash(string keyHash)
        {
            string displayKey = null;
            awb.gqp(DocumentTypesByKeyHash, keyHash, ref displayKey);
            return displayKey;
        }

        public static string GetDisplayNameFromKeyHash(string keyHash)
        {
            var documentType = aqv.ggf(keyHash);

            if (documentType != null)
            {
                return DisplayNamesByDocumentType.GetValueOrDefault(documentType);
            }

            return null;
        }

        public static string GetKeyHashFromKey(string key)
        {
            return awc.gqr(key);
        }
    }
}
