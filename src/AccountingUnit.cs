/*
 * Maps an accounting unit, the owner that objects, triggers, groups, keys, icons, repeaters and
 * other rows point to through AccountingUnitId.
 */
namespace IxroLor.Data;

/// <summary>
///     Учётная единица.
/// </summary>
public class AccountingUnit
{
    public int Id { get; set; }

    public string Name { get; set; }
}
