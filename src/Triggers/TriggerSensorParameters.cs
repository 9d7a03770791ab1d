/*
 * Adds a sensor name to the common trigger settings.
 */
namespace IxroLor.Data.Triggers
{
    public class TriggerSensorParameters : TriggerParameters
    {
        public string Sensor { get; set; }
    }
}
