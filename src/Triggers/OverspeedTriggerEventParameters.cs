/*
 * Event values for overspeed triggers, adding the speed threshold under the key "MinSpeed"; the
 * template shows it next to the base Speed value.
 */
namespace IxroLor.Data.Triggers;

public class OverspeedTriggerEventParameters : TriggerEventParameters
{
    /// <summary>
    /// Минимальная скорость срабатывания триггера.
    /// </summary>
    public double MinSpeed { get; set; }

    public override Dictionary<string, object> GetEventParameters()
    {
        var defParams = base.GetEventParameters();
        defParams["MinSpeed"] = MinSpeed;
        return defParams;
    }
}
