/*
 * Wraps an int of permission flags in a BitVector32 and gives one bool property for each of the
 * lowest eight bits.
 */
using System.Collections.Specialized;

namespace IxroLor.Data;

public class Permission
{
    /// <summary>
    /// Each chained CreateMask doubles the mask: bit0 = 1, bit1 = 2, and so on up to bit7 = 128, so
    /// all eight together make 255.
    /// </summary>
    static readonly int bit0 = BitVector32.CreateMask();
    static readonly int bit1 = BitVector32.CreateMask(bit0);
    static readonly int bit2 = BitVector32.CreateMask(bit1);
    static readonly int bit3 = BitVector32.CreateMask(bit2);
    static readonly int bit4 = BitVector32.CreateMask(bit3);
    static readonly int bit5 = BitVector32.CreateMask(bit4);
    static readonly int bit6 = BitVector32.CreateMask(bit5);
    static readonly int bit7 = BitVector32.CreateMask(bit6);

    BitVector32 bits;

    /// <summary>
    /// Passing true sets all eight bits, giving code 255; passing false leaves the code at 0.
    /// </summary>
    public Permission(bool allPermissions = false)
    {
        bits[bit0 | bit1 | bit2 | bit3 | bit4 | bit5 | bit6 | bit7] = allPermissions;
    }

    /// <summary>
    /// Keeps all 32 bits, so bits above bit7 carry through to PermissionCode even though no
    /// property reads them.
    /// </summary>
    public Permission(int permissionCode)
    {
        bits = new BitVector32(permissionCode);
    }

    public int PermissionCode
    {
        get
        {
            return bits.Data;
        }
    }

    /// <summary>
    /// True only when all eight bits are set. Code 127 lacks the Repeater bit, so it gives false.
    /// </summary>
    public bool HasAllPermissions
    {
        get
        {
            return bits[bit0 | bit1 | bit2 | bit3 | bit4 | bit5 | bit6 | bit7];
        }
    }

    /// <summary>
    /// Checks the whole int, so code 256 is not empty even though every flag property is false.
    /// </summary>
    public bool IsEmpty => PermissionCode == 0;

    public bool Read
    {
        get { return bits[bit0]; }
        set { bits[bit0] = value; }
    }

    public bool MainProperties
    {
        get { return bits[bit1]; }
        set { bits[bit1] = value; }
    }

    public bool RideDetector
    {
        get { return bits[bit2]; }
        set { bits[bit2] = value; }
    }

    public bool DrainDetector
    {
        get { return bits[bit3]; }
        set { bits[bit3] = value; }
    }

    public bool Sensors
    {
        get { return bits[bit4]; }
        set { bits[bit4] = value; }
    }

    public bool CustomFields
    {
        get { return bits[bit5]; }
        set { bits[bit5] = value; }
    }

    public bool AssignPermissions
    {
        get { return bits[bit6]; }
        set { bits[bit6] = value; }
    }

    public bool Repeater
    {
        get { return bits[bit7]; }
        set { bits[bit7] = value; }
    }
}
