/*
 * Holds one activity row read during migration as an immutable value. The two constructors fill
 * two disjoint sets of fields: one covers display name, group ids, timestamps and text data, and
 * the other covers guid, local times, tags, annotation, parent, UTC offset and timeline. Every
 * property that the chosen constructor does not set keeps its default value.
 */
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
        public string Guid => guid;
        public int StartLocalTime => startLocalTime;
        public int EndLocalTime => endLocalTime;
        public string Tags => tags;
        public string Annotation => annotation;
        public int ParentId => parentId;
        public int UtcOffsetMinutes => utcOffsetMinutes;
        public int TimelineId => timelineId;

        private readonly int activityId;
        private readonly string displayName;
        private readonly int? groupId;
        private readonly int? groupListId;
        private readonly DateTimeOffset startTime;
        private readonly DateTimeOffset endTime;
        private readonly string textData;
        private readonly string guid;
        private readonly int startLocalTime;
        private readonly int endLocalTime;
        private readonly string tags;
        private readonly string annotation;
        private readonly int parentId;
        private readonly int utcOffsetMinutes;
        private readonly int timelineId;

        /// <summary>
        /// Leaves Guid, Tags and Annotation null, and leaves StartLocalTime, EndLocalTime,
        /// ParentId, UtcOffsetMinutes and TimelineId at zero.
        /// </summary>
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

        /// <summary>
        /// Id fills ActivityId. DisplayName, TextData and both group ids stay null, and StartTime
        /// and EndTime stay at default(DateTimeOffset), so callers must know which form they hold
        /// before reading these.
        /// </summary>
        public SourceActivity(int Id, string Guid, int StartLocalTime, int EndLocalTime, string Tags, string Annotation, int ParentId, int UtcOffsetMinutes, int TimelineId)
        {
            this.activityId = Id;
            this.guid = Guid;
            this.startLocalTime = StartLocalTime;
            this.endLocalTime = EndLocalTime;
            this.tags = Tags;
            this.annotation = Annotation;
            this.parentId = ParentId;
            this.utcOffsetMinutes = UtcOffsetMinutes;
            this.timelineId = TimelineId;
        }
    }
}
