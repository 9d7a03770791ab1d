/*
 * Event values for track-gap triggers. Both the raw Distance and DistanceKm, which is Distance
 * divided by 1000, go into the dictionary; for example, 2500 gives 2.5 for the template.
 */
namespace IxroLor.Data.Triggers
{
    public class TrackGapTriggerEventParameters : TriggerEventParameters
    {
        public double Distance { get; set; }
        public double DistanceKm => Distance / 1000;

        public override Dictionary<string, object> GetEventParameters()
        {
            var defParams = base.GetEventParameters();
            defParams["Distance"] = Distance;
            defParams["DistanceKm"] = DistanceKm;
            return defParams;
        }
    }
}
