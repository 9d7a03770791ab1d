/*
 * Event values for geofence triggers, adding the geofence id and name under the keys "GeofenceId"
 * and "GeofenceName". The factory uses this class for all four geofence trigger types.
 */
namespace IxroLor.Data.Triggers
{
    public class GeofenceTriggerEventParameters : TriggerEventParameters
    {
        public int GeofenceId { get; set; }

        public string GeofenceName { get; set; }

        public override Dictionary<string, object> GetEventParameters()
        {
            var defParams = base.GetEventParameters();
            defParams["GeofenceId"] = GeofenceId;
            defParams["GeofenceName"] = GeofenceName;
            return defParams;
        }
    }
}
