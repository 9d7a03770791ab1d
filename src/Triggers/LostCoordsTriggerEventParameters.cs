/*
 * Event values for lost-coordinates triggers, adding the State string under the key "State", which
 * that trigger's template places in its message.
 */
namespace IxroLor.Data.Triggers
{
    public class LostCoordsTriggerEventParameters : TriggerEventParameters
    {
        public string State { get; set; }

        public override Dictionary<string, object> GetEventParameters()
        {
            var defParams = base.GetEventParameters();
            defParams["State"] = State;
            return defParams;
        }
    }
}
