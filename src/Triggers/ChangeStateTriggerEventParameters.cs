/*
 * Extends the base event values with the previous and new state strings under the keys "LastState"
 * and "NewState", which the change-state template uses.
 */
namespace IxroLor.Data.Triggers;

public class ChangeStateTriggerEventParameters : TriggerEventParameters
{
    public string LastState { get; set; }

    public string NewState { get; set; }

    public override Dictionary<string, object> GetEventParameters()
    {
        var defParams = base.GetEventParameters();
        defParams["LastState"] = LastState;
        defParams["NewState"] = NewState;
        return defParams;
    }
}
