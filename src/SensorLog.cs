/*
 * Each row carries every column of Sensor, plus a database-generated timestamp and a one-character
 * operation code. SensorId takes the place of the sensor's own Id. Function is kept as jsonb text
 * rather than as child point rows. SensorId and ObjectId are plain ints with no navigation
 * properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data
{
    public class SensorLog
    {
        public int Id { get; set; }
        /// <summary>
        /// When Timestamp is left at its default, the database fills it on insert and EF Core reads
        /// it back.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public DateTime Timestamp { get; set; }
        public char Operation { get; set; }
        public int SensorId { get; set; }
        [Required]
        [Column(TypeName = "citext")]
        public string Name { get; set; }
        public int ObjectId { get; set; }
        [Required]
        public string Expression { get; set; }
        public double? Min { get; set; }
        public double? Max { get; set; }
        public bool IsShowed { get; set; }
        [Required]
        public string Type { get; set; }
        public string Unit { get; set; }
        public string DisplayExpression { get; set; }
        public string Format { get; set; }
        public string Color { get; set; }
        public bool ShowInChart { get; set; }
        public bool SaveLastValidValue { get; set; }
        public DateTimeOffset CreatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
        /// <summary>
        /// The function points are stored here as a single JSON document, so they cannot be queried
        /// through a SensorsFunctionItem key.
        /// </summary>
        [Column(TypeName = "jsonb")]
        public string Function { get; set; }
    }
}
