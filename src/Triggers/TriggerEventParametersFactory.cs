/*
 * Picks the event-values class that matches a trigger type. The four geofence types share
 * GeofenceTriggerEventParameters, and five other types each have their own subclass. Every
 * remaining value, including Warning, NoPower and any undefined number, gets the plain base class
 * with only the common keys.
 */
namespace IxroLor.Data.Triggers;

public static class TriggerEventParametersFactory
{
    public static TriggerEventParameters Create(TriggerType triggerType) =>
        triggerType switch
        {
            TriggerType.ParkingGeofence => new GeofenceTriggerEventParameters(),
            TriggerType.OutOfGeofence => new GeofenceTriggerEventParameters(),
            TriggerType.EnterGeofence => new GeofenceTriggerEventParameters(),
            TriggerType.IsInGeofences => new GeofenceTriggerEventParameters(),
            TriggerType.LostCoords => new LostCoordsTriggerEventParameters(),
            TriggerType.TrackGap => new TrackGapTriggerEventParameters(),
            TriggerType.ChangeState => new ChangeStateTriggerEventParameters(),
            TriggerType.Overspeed => new OverspeedTriggerEventParameters(),
            TriggerType.BinarySensorEvent => new BinarySensorEventTriggerEventParameters(),
            _ => new TriggerEventParameters(),
        };
}
