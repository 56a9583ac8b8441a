/// generated code

namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class GlobalStatusValues : WgaConstantBitmapValue, WgaConstantValue
  {
    /// <summary>
    /// Each flag id below is a single bit, so a status word can carry several at once. Ids 2, 4 and
    /// 8 and bits 21 to 24 are not used. The const copies must keep the same value as the matching
    /// instance further down, because callers can switch on either one.
    /// </summary>
    public const int _GLOBAL_STATUS_NULL_VALUE = 0; // Neutralwert - kein Bit gesetzt
    /// <summary>
    /// Bit 0. A status word of 1 means only the bootloader flag is set, while 17 (1 + 16) also
    /// reports that errors exist.
    /// </summary>
    public const int _GLOBAL_STATUS_BOOTLOADER_ACTIVE = 1; // Bootloader ist aktiv
    public const int _GLOBAL_STATUS_ERRORS_EXIST = 16; // Fehler sind vorhanden
    public const int _GLOBAL_STATUS_FREEZE_ACTVE = 32; // Freeze ist aktiv
    /// <summary>
    /// Most states come in pairs: the plain flag and a "_PC" flag one bit above it. For example,
    /// freeze is 32 (bit 5) and freeze (PC) is 64 (bit 6), so the two can be told apart in the same
    /// word.
    /// </summary>
    public const int _GLOBAL_STATUS_FREEZE_ACTVE_PC = 64; // Freeze (PC) ist aktiv
    public const int _GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING = 128; // Messbetrieb Gas läuft
    public const int _GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC = 256; // Messbetrieb Gas (PC) läuft
    public const int _GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING = 512; // Messbetrieb RPM/Temp läuft
    public const int _GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC = 1024; // Messbetrieb RPM/Temp (PC) läuft
    public const int _GLOBAL_STATUS_SPANCAL_RUNNING = 2048; // Spangas läuft
    public const int _GLOBAL_STATUS_SPANCAL_RUNNING_PC = 4096; // Spangas (PC) läuft
    public const int _GLOBAL_STATUS_LEAKTEST_RUNNING = 8192; // Lecktest läuft
    public const int _GLOBAL_STATUS_LEAKTEST_RUNNING_PC = 16384; // Lecktest (PC) läuft
    public const int _GLOBAL_STATUS_ZEROCAL_RUNNING = 32768; // Nullgas läuft
    public const int _GLOBAL_STATUS_ZEROCAL_RUNNING_PC = 65536; // Nullgas (PC) läuft
    public const int _GLOBAL_STATUS_RINSE_RUNNING = 131072; // Spülen läuft
    public const int _GLOBAL_STATUS_RINSE_RUNNING_PC = 262144; // Spülen (PC) läuft
    public const int _GLOBAL_STATUS_HCREST_RUNNING = 524288; // HC-Reste läuft
    public const int _GLOBAL_STATUS_HCREST_RUNNING_PC = 1048576; // HC-Reste (PC) läuft
    /// <summary>
    /// Bit 25 (1 &lt;&lt; 25 = 33554432). It sits well apart from the paired running flags, which
    /// end at bit 20.
    /// </summary>
    public const int _GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE = 33554432; // Fertigungssoftware aktiv
    /// <summary>
    /// Bit 26 (1 &lt;&lt; 26 = 67108864). This has the same numeric value as the cancel request
    /// flag in the leak test and HC residue status sets, but it belongs to this type only.
    /// </summary>
    public const int _GLOBAL_STATUS_STOP_ALL_REQUESTED = 67108864; // Abbruch aller Vorgänge angefordert
    /// <summary>
    /// The id is the raw value exchanged with the device. Lookup through getItemForId uses it as
    /// the dictionary key, so it must be unique within this class.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// Static readonly fields are set in textual order when the type is first used. The instances
    /// therefore exist before values() or getItemForId can read them.
    /// </summary>
    public static readonly GlobalStatusValues GLOBAL_STATUS_NULL_VALUE = new GlobalStatusValues(0, "GLOBAL_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
    public static readonly GlobalStatusValues GLOBAL_STATUS_BOOTLOADER_ACTIVE = new GlobalStatusValues(1, "GLOBAL_STATUS_BOOTLOADER_ACTIVE", "Bootloader ist aktiv");
    public static readonly GlobalStatusValues GLOBAL_STATUS_ERRORS_EXIST = new GlobalStatusValues(16, "GLOBAL_STATUS_ERRORS_EXIST", "Fehler sind vorhanden");
    public static readonly GlobalStatusValues GLOBAL_STATUS_FREEZE_ACTVE = new GlobalStatusValues(32, "GLOBAL_STATUS_FREEZE_ACTVE", "Freeze ist aktiv");
    public static readonly GlobalStatusValues GLOBAL_STATUS_FREEZE_ACTVE_PC = new GlobalStatusValues(64, "GLOBAL_STATUS_FREEZE_ACTVE_PC", "Freeze (PC) ist aktiv");
    public static readonly GlobalStatusValues GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING = new GlobalStatusValues(128, "GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING", "Messbetrieb Gas läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC = new GlobalStatusValues(256, "GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC", "Messbetrieb Gas (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING = new GlobalStatusValues(512, "GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING", "Messbetrieb RPM/Temp läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC = new GlobalStatusValues(1024, "GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC", "Messbetrieb RPM/Temp (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_SPANCAL_RUNNING = new GlobalStatusValues(2048, "GLOBAL_STATUS_SPANCAL_RUNNING", "Spangas läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_SPANCAL_RUNNING_PC = new GlobalStatusValues(4096, "GLOBAL_STATUS_SPANCAL_RUNNING_PC", "Spangas (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_LEAKTEST_RUNNING = new GlobalStatusValues(8192, "GLOBAL_STATUS_LEAKTEST_RUNNING", "Lecktest läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_LEAKTEST_RUNNING_PC = new GlobalStatusValues(16384, "GLOBAL_STATUS_LEAKTEST_RUNNING_PC", "Lecktest (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_ZEROCAL_RUNNING = new GlobalStatusValues(32768, "GLOBAL_STATUS_ZEROCAL_RUNNING", "Nullgas läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_ZEROCAL_RUNNING_PC = new GlobalStatusValues(65536, "GLOBAL_STATUS_ZEROCAL_RUNNING_PC", "Nullgas (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_RINSE_RUNNING = new GlobalStatusValues(131072, "GLOBAL_STATUS_RINSE_RUNNING", "Spülen läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_RINSE_RUNNING_PC = new GlobalStatusValues(262144, "GLOBAL_STATUS_RINSE_RUNNING_PC", "Spülen (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_HCREST_RUNNING = new GlobalStatusValues(524288, "GLOBAL_STATUS_HCREST_RUNNING", "HC-Reste läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_HCREST_RUNNING_PC = new GlobalStatusValues(1048576, "GLOBAL_STATUS_HCREST_RUNNING_PC", "HC-Reste (PC) läuft");
    public static readonly GlobalStatusValues GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE = new GlobalStatusValues(33554432, "GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE", "Fertigungssoftware aktiv");
    public static readonly GlobalStatusValues GLOBAL_STATUS_STOP_ALL_REQUESTED = new GlobalStatusValues(67108864, "GLOBAL_STATUS_STOP_ALL_REQUESTED", "Abbruch aller Vorgänge angefordert");
    /// <summary>
    /// This map is filled on the first getItemForId call and kept afterwards, so values() must not
    /// change at runtime.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, GlobalStatusValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static GlobalStatusValues[] values()
    {
      // A new array is built on every call, so a caller that edits it does not change the
      // constants. The order follows the declaration order.
      return new GlobalStatusValues[] {
        GLOBAL_STATUS_NULL_VALUE,
        GLOBAL_STATUS_BOOTLOADER_ACTIVE,
        GLOBAL_STATUS_ERRORS_EXIST,
        GLOBAL_STATUS_FREEZE_ACTVE,
        GLOBAL_STATUS_FREEZE_ACTVE_PC,
        GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING,
        GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC,
        GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING,
        GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC,
        GLOBAL_STATUS_SPANCAL_RUNNING,
        GLOBAL_STATUS_SPANCAL_RUNNING_PC,
        GLOBAL_STATUS_LEAKTEST_RUNNING,
        GLOBAL_STATUS_LEAKTEST_RUNNING_PC,
        GLOBAL_STATUS_ZEROCAL_RUNNING,
        GLOBAL_STATUS_ZEROCAL_RUNNING_PC,
        GLOBAL_STATUS_RINSE_RUNNING,
        GLOBAL_STATUS_RINSE_RUNNING_PC,
        GLOBAL_STATUS_HCREST_RUNNING,
        GLOBAL_STATUS_HCREST_RUNNING_PC,
        GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE,
        GLOBAL_STATUS_STOP_ALL_REQUESTED
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private GlobalStatusValues(int id, string mnemonic, string description)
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
      return true;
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
    /// for bitmap values only: test if a specified bit is set
    /// </summary>
    /// <param name="value">the value containing the bit to test (flag e.g. 0x100)</param>
    /// <returns>true, if bit is set</returns>
    public bool isBitSet(int value)
    {
      // Returns true if any bit of value is also set in this id. For example, 8192 & 0x2000 is
      // nonzero, so the result is true. A mask of 0, or the neutral value with id 0, always gives
      // false.
      if ((this.id & value) != 0)
        return true;
      return false;
    }
    /// <summary>
    /// return constant for its value
    /// </summary>
    public static GlobalStatusValues getItemForId(int id)
    {
      // The map is built once, from values(). A duplicate id there would make Dictionary.Add throw
      // an ArgumentException on the first lookup.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, GlobalStatusValues>();
        foreach(GlobalStatusValues item in GlobalStatusValues.values())
          lookup.Add(item.id, item);
      }
      // Only exact single-constant ids are keys. A combined status word such as 17 is not one, so
      // the result is null. Test such words bit by bit with isBitSet
      // instead.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
