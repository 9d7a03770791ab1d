/*
 * Trigger settings that carry a list of geofence ids in GeofenceIds.
 */
namespace IxroLor.Data.Triggers;
/// <summary>
/// Триггер геозон.
/// </summary>
public class GeofencesTriggerParameters : TriggerParameters
{
    public int[] GeofenceIds { get; set; }
}
