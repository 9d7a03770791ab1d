/*
 * Settings for the offline-in-working-hours trigger: a daily start and end time of day, plus the
 * numbers of the days on which that window is checked.
 */
namespace IxroLor.Data.Triggers;

public class WorkTimeOfflineTriggerParameters : TriggerParameters
{
    /// <summary>
    ///  Начало рабочего времени.
    /// </summary>
    public TimeSpan WorkTimeBegin { get; set; }

    /// <summary>
    /// Конец рабочего времени.
    /// </summary>
    public TimeSpan WorkTimeEnd { get; set; }

    /// <summary>
    /// Номера дней, в которые отслеживается рабочее время.
    /// </summary>
    public int[] WorkDays { get; set; }
}
