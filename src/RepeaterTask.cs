/*
 * Records one run of a repeater over the window from PeriodBegin to PeriodEnd, with a state
 * string, creation and finish dates, and per-object detail rows.
 */
using System;
using System.Collections.Generic;

namespace IxroLor.Data;

public class RepeaterTask
{
    public int Id { get; set; }

    public DateTime CreateDate { get; set; }

    public int RepeaterId { get; set; }

    public virtual Repeater Repeater { get; set; }

    public DateTime PeriodBegin { get; set; }

    public DateTime PeriodEnd { get; set; }

    public string State { get; set; }

    public DateTime FinishDate { get; set; }

    public virtual ICollection<RepeaterTaskDetail> Details { get; set; } = new HashSet<RepeaterTaskDetail>();
}
