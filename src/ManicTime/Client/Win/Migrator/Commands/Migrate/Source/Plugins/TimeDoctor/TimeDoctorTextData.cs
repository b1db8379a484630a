/*
 * JSON shape with project and task names. Deserialize builds it from a JSON string and leaves any
 * missing name null.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.TimeDoctor
{
    public class TimeDoctorTextData
    {
        public string ProjectName { get; set; }

        public string TaskName { get; set; }

        public static TimeDoctorTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<TimeDoctorTextData>(textData);
        }
    }
}
