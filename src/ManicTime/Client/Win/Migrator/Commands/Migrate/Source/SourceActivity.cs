using System;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceActivity
    {
        public int ActivityId => activityId;
        public string DisplayName => displayName;
        public int? GroupId => groupId;
        public int? GroupListId => groupListId;
        public DateTimeOffset StartTime => startTime;
        public DateTimeOffset EndTime => endTime;
        public string TextData => textData;

        private readonly int activityId;
        private readonly string displayName;
        private readonly int? groupId;
        private readonly int? groupListId;
        private readonly DateTimeOffset startTime;
        private readonly DateTimeOffset endTime;
        private readonly string textData;

        public SourceActivity(int activityId, string displayName, int? groupId, int? groupListId, DateTimeOffset startTime, DateTimeOffset endTime, string textData)
        {
            this.activityId = activityId;
            this.displayName = displayName;
            this.groupId = groupId;
            this.groupListId = groupListId;
            this.startTime = startTime;
            this.endTime = endTime;
            this.textData = textData;
        }
    }
}
