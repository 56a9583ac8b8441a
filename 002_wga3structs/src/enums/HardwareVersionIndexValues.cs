/// generated code
namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class HardwareVersionIndexValues : WgaConstantValue
  {
    /// <summary>
    /// These ids are plain indices starting at 1, not bit flags, and no constant uses 0. The const
    /// copies must keep the same values as the instances below.
    /// </summary>
    public const int _HW_VERSION_INDEX_MAINBOARD = 1; // Hardwareversion - Steuerplatine
    public const int _HW_VERSION_INDEX_BIOS = 2; // Hardwareversion - BIOS / PIC
    public const int _HW_VERSION_INDEX_MEASURING_BENCH = 3; // Hardwareversion - Meßbank
    public const int _HW_VERSION_INDEX_RPM_MODULE = 4; // Hardwareversion - Drehzahl Modul
    public const int _HW_VERSION_INDEX_BLUETOOTH_MODULE = 5; // Hardwareversion - Bluetooth Modul
    /// <summary>
    /// The id is the value used as the key by getItemForId, so it must stay unique within this
    /// class.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// These are created in textual order when the type is first used, which is before values() can
    /// return them.
    /// </summary>
    public static readonly HardwareVersionIndexValues HW_VERSION_INDEX_MAINBOARD = new HardwareVersionIndexValues(1, "HW_VERSION_INDEX_MAINBOARD", "Hardwareversion - Steuerplatine");
    public static readonly HardwareVersionIndexValues HW_VERSION_INDEX_BIOS = new HardwareVersionIndexValues(2, "HW_VERSION_INDEX_BIOS", "Hardwareversion - BIOS / PIC");
    public static readonly HardwareVersionIndexValues HW_VERSION_INDEX_MEASURING_BENCH = new HardwareVersionIndexValues(3, "HW_VERSION_INDEX_MEASURING_BENCH", "Hardwareversion - Meßbank");
    public static readonly HardwareVersionIndexValues HW_VERSION_INDEX_RPM_MODULE = new HardwareVersionIndexValues(4, "HW_VERSION_INDEX_RPM_MODULE", "Hardwareversion - Drehzahl Modul");
    public static readonly HardwareVersionIndexValues HW_VERSION_INDEX_BLUETOOTH_MODULE = new HardwareVersionIndexValues(5, "HW_VERSION_INDEX_BLUETOOTH_MODULE", "Hardwareversion - Bluetooth Modul");
    /// <summary>
    /// This map is filled once, on the first lookup, from the array that values() returns.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, HardwareVersionIndexValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static HardwareVersionIndexValues[] values()
    {
      // A new array is returned on each call. Its order is the declaration order, 1 to 5.
      return new HardwareVersionIndexValues[] {
        HW_VERSION_INDEX_MAINBOARD,
        HW_VERSION_INDEX_BIOS,
        HW_VERSION_INDEX_MEASURING_BENCH,
        HW_VERSION_INDEX_RPM_MODULE,
        HW_VERSION_INDEX_BLUETOOTH_MODULE
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private HardwareVersionIndexValues(int id, string mnemonic, string description)
    {
      this.id = id;
      this.mnemonic = mnemonic;
      this.description = description;
    }
    /// <summary>
    /// return the arbitrary id value of the constant
    /// </summary>
    public int getID()
    {
      return id;
    }
    /// <summary>
    /// return the symbolic mnemonic of the constant
    /// </summary>
    public string getMnemonic()
    {
      return mnemonic;
    }
    /// <summary>
    /// return the description of the constant
    /// </summary>
    public string getDescription()
    {
      return description;
    }
    /// <summary>
    /// returns true if it is a bitmap type.
    /// </summary>
    public bool isBitMapValue()
    {
      return false;
    }
    /// <summary>
    /// return the id type, if defined.
    /// </summary>
    public wga3.structs.ui.EnumIdType getEnumIdType()
    {
      return wga3.structs.ui.EnumIdType.Hex8;
    }
    /// <summary>
    /// return the text to display in selection elements like combo boxes: "Description (id)" e.g. "OK (1)" or "OK (0x001)"
    /// </summary>
    public string createSelectionText()
    {
      return WgaTools.createSelectionText(this, getEnumIdType());
    }
    /// <summary>
    /// return constant for its value
    /// </summary>
    public static HardwareVersionIndexValues getItemForId(int id)
    {
      // The map is built lazily. A repeated id in values() would make Add throw an
      // ArgumentException.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, HardwareVersionIndexValues>();
        foreach(HardwareVersionIndexValues item in HardwareVersionIndexValues.values())
          lookup.Add(item.id, item);
      }
      // An index outside 1 to 5, including 0, is not a key and gives null.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
