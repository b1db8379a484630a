/*
 * Exposes one shared Json.NET settings object, built with default values; its properties stay
 * mutable for every user.
 */
using Newtonsoft.Json;

namespace Oblatix.ManicTime.Shared.Database
{
    public static class JsonSerializerSettingsHelper
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings();
    }
}
