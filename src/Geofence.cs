/*
 * Maps a geofence that private and shared geofence groups and resources sets hold.
 */
namespace IxroLor.Data;

/// <summary>
///     Геозона.
/// </summary>
public class Geofence
{
    public int Id { get; set; }

    public string Name { get; set; }
}
