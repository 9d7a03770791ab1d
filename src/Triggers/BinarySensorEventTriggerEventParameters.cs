/*
 * Adds the name of the fired sensor to the base event values under the key "Sensor", for message
 * templates.
 */
namespace IxroLor.Data.Triggers;

public class BinarySensorEventTriggerEventParameters : TriggerEventParameters
{
    public string Sensor { get; set; }

    public override Dictionary<string, object> GetEventParameters()
    {
        var defParams = base.GetEventParameters();
        defParams["Sensor"] = Sensor;
        return defParams;
    }
}
