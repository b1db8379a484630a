/*
 * Declares twenty-two empty classes, from DbSetting to DbSequence. None has members or a base
 * class other than object, so any use of them can rely only on the type's identity.
 */
namespace Oblatix.ManicTime.Shared.Database
{
    public class DbSetting { }
    public class DatabaseVersion { }
    public class DbTimeline { }
    public class DbFolder { }
    public class DbGroup { }
    public class DbTagGroupTagGroupList { }
    public class DbTagGroupList { }
    public class DbActivity { }
    public class DbGroupStatistics { }
    public class DbTopStatistics { }
    public class DbGroupStatisticsGroup { }
    public class DbStatistics { }
    public class DbStatisticsGroup { }
    public class DbTimeSheet { }
    public class DbTagShortcut { }
    public class DbTagSourceInstance { }
    public class DbTagSourceInstanceCache { }
    public class DbTagSourceServer { }
    public class DbServer { }
    public class DbServerPermission { }
    public class DbFreshBooksExportDaily { }
    public class DbSequence { }
}
