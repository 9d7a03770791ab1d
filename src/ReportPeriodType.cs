namespace IxroLor.Data;

/// <summary>
/// Период, за который составляется отчёт.
/// </summary>
public enum ReportPeriodType
{
    /// <summary>
    /// За сегодня.
    /// </summary>
    Day = 0,

    /// <summary>
    /// С начала текущей недели и до сегодня.
    /// </summary>
    Week = 1,

    /// <summary>
    /// За предыдущую неделю, без текущей.
    /// <para>Кроме сегодняшнего дня, который не включается.</para>
    /// </summary>
    LastWeek = 2,

    /// <summary>
    /// С начала текущего месяца и до сегодня.
    /// </summary>
    Month = 3,

    /// <summary>
    /// За предыдущий месяц, без текущего.
    /// <para>Кроме сегодняшнего дня, который не включается.</para>
    /// </summary>
    LastMonth = 4
}
