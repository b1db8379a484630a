/*
 * JSON shape holding a project name and a commit message. Deserialize reads it from a JSON string
 * with Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Gitlab
{
    public class GitlabTextData
    {
        public string ProjectName { get; set; }

        public string CommitMessage { get; set; }

        public static GitlabTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<GitlabTextData>(textData);
        }
    }
}
