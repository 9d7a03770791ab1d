/*
 * Overspeed trigger settings: a speed threshold and a minimum duration in seconds.
 */
namespace IxroLor.Data.Triggers;

public class OverspeedTriggerParameters : TriggerParameters
{
    public double MinSpeed { get; set; }
    public int MinTimeSeconds { get; set; }
}
