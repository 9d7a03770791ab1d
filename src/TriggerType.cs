/*
 * Lists the trigger kinds, stored as short values from 1 to 14. Each member's Display attribute
 * gives a display name and, in Description, a message template whose braced placeholders name
 * values from the event parameter dictionaries, such as {GeofenceName}, {DistanceKm} or {Sensor}.
 * Warning's description is a dash.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

public enum TriggerType : short
{
    [Display(Name = "Оповещение", Description = "-")]
    Warning = 1,

    [Display(Name = "Стоянка в геозоне", Description = "Объект \"{ObjectName}\" остановился в геозоне \"{GeofenceName}\" в {Timestamp}")]
    ParkingGeofence = 2,

    [Display(Name = "Отключение GPS", Description = "Объект \"{ObjectName}\" отключил GPS в {Timestamp}")]
    GpsDisconnect = 3,

    [Display(Name = "Выход из геозоны", Description = "Объект \"{ObjectName}\" находится за пределами геозоны \"{GeofenceName}\" в {Timestamp}")]
    OutOfGeofence = 4,

    [Display(Name = "Потеря координат", Description = "Объект \"{ObjectName}\" {State} в {Timestamp}")]
    LostCoords = 5,

    [Display(Name = "Вход в геозону", Description = "Объект \"{ObjectName}\" находится в геозоне \"{GeofenceName}\" в {Timestamp}")]
    EnterGeofence = 6,

    [Display(Name = "Отсутствие питания при движении", Description = "Объект \"{ObjectName}\" двигается при отключённом питании в {Timestamp}")]
    NoPowerOnRun = 7,

    [Display(Name = "Разрыв трека", Description = "Объект \"{ObjectName}\" переместился на расстояние {DistanceKm} км в {Timestamp}")]
    TrackGap = 8,

    [Display(Name = "Уход со связи в рабочее время", Description = "Объект \"{ObjectName}\" ушёл со связи в {Timestamp}")]
    WorkTimeOffline = 9,

    [Display(Name = "Изменение состояния", Description = "Объект \"{ObjectName}\" изменил состояние с \"{LastState}\" на \"{NewState}\" в {Timestamp}")]
    ChangeState = 10,

    /// <summary>
    /// Fills {Speed} from the base event values and {MinSpeed} from
    /// OverspeedTriggerEventParameters, so both values appear in one sentence.
    /// </summary>
    [Display(Name = "Превышение скорости", Description = "Объект \"{ObjectName}\" превысил скорость ({Speed} > {MinSpeed} км/ч) в {Timestamp}")]
    Overspeed = 11,
    /// <summary>
    /// A raw string literal lets the template hold quotation marks around the object name without
    /// escapes, as the next member's template also does.
    /// </summary>
    [Display(Name = "Отключение питания", Description = """У объекта "{ObjectName}" отключено питание в {Timestamp}""")]
    NoPower = 12,

    [Display(Name = "Срабатывание бинарного датчика", Description = """У объекта "{ObjectName}" сработал датчик "{Sensor}" в {Timestamp}""")]
    BinarySensorEvent = 13,

    /// <summary>
    /// Uses the same template text as EnterGeofence, and in the factory it shares the event class
    /// of the other geofence kinds.
    /// </summary>
    [Display(Name = "Нахождение объекта внутри геозон", Description = "Объект \"{ObjectName}\" находится в геозоне \"{GeofenceName}\" в {Timestamp}")]
    IsInGeofences = 14,
}
