/*
 * Two day kinds: WorkDay is 0 and the default, WeekDay is 1.
 */
namespace SOLNOVO
{
    public enum DayType
    {
        WorkDay,
        WeekDay
    }
}
