/*
 * Declares a timesheet storage class with no members or behaviour.
 */
namespace Shared.Storage.Timesheets
{
    public class TimesheetDatabase
    {
    }
}
