/// generated code

namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class LeaktestStatusValues : WgaConstantBitmapValue, WgaConstantValue
  {
    /// <summary>
    /// These are bit flags, so one status word can combine a state with a prompt. For example, 1 +
    /// 16 = 17 means the test is running and the plug should be attached.
    /// </summary>
    public const int _LEAKTEST_STATUS_NULL_VALUE = 0; // Neutralwert - kein Bit gesetzt
    public const int _LEAKTEST_STATUS_STARTED = 1; // Lecktest läuft
    public const int _LEAKTEST_STATUS_CANCELED = 2; // Lecktest wurde abgebrochen
    public const int _LEAKTEST_STATUS_OK = 4; // Lecktest OK
    public const int _LEAKTEST_STATUS_NOK = 8; // Lecktest NOK (Error)
    /// <summary>
    /// The plug prompts use bits 4 and 5, and the pressure flag below uses bit 8 (256). Bits 6 and
    /// 7 are not used.
    /// </summary>
    public const int _LEAKTEST_STATUS_CLOSE_PLUG = 16; // Lecktest Aufforderung Abdichtung anbringen
    public const int _LEAKTEST_STATUS_OPEN_PLUG = 32; // Lecktest Aufforderung Abdichtung entfernen
    public const int _LEAKTEST_STATUS_VALVE_OFF_PLUG_ON = 256; // Lecktest Druckaufbau beendet
    /// <summary>
    /// The request and state flags use bits 24 to 28, for example 1 &lt;&lt; 25 = 33554432 for the
    /// continue request.
    /// </summary>
    public const int _LEAKTEST_STATUS_PC_START_REQUEST = 16777216; // Lecktest Start im PC-Modus
    public const int _LEAKTEST_STATUS_CONTINUE_REQUEST = 33554432; // Lecktest Fortsetzen angefordert
    public const int _LEAKTEST_STATUS_CANCEL_REQUEST = 67108864; // Lecktest Anforderung Abbruch
    public const int _LEAKTEST_STATUS_MB_WARMUP = 134217728; // Messbank ist beim Aufwärmen
    public const int _LEAKTEST_STATUS_ENDED = 268435456; // Lecktest wurde beendet
    /// <summary>
    /// The id is the lookup key and must stay unique in this class.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// These are created in textual order on first use of the type.
    /// </summary>
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_NULL_VALUE = new LeaktestStatusValues(0, "LEAKTEST_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_STARTED = new LeaktestStatusValues(1, "LEAKTEST_STATUS_STARTED", "Lecktest läuft");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_CANCELED = new LeaktestStatusValues(2, "LEAKTEST_STATUS_CANCELED", "Lecktest wurde abgebrochen");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_OK = new LeaktestStatusValues(4, "LEAKTEST_STATUS_OK", "Lecktest OK");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_NOK = new LeaktestStatusValues(8, "LEAKTEST_STATUS_NOK", "Lecktest NOK (Error)");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_CLOSE_PLUG = new LeaktestStatusValues(16, "LEAKTEST_STATUS_CLOSE_PLUG", "Lecktest Aufforderung Abdichtung anbringen");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_OPEN_PLUG = new LeaktestStatusValues(32, "LEAKTEST_STATUS_OPEN_PLUG", "Lecktest Aufforderung Abdichtung entfernen");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_VALVE_OFF_PLUG_ON = new LeaktestStatusValues(256, "LEAKTEST_STATUS_VALVE_OFF_PLUG_ON", "Lecktest Druckaufbau beendet");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_PC_START_REQUEST = new LeaktestStatusValues(16777216, "LEAKTEST_STATUS_PC_START_REQUEST", "Lecktest Start im PC-Modus");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_CONTINUE_REQUEST = new LeaktestStatusValues(33554432, "LEAKTEST_STATUS_CONTINUE_REQUEST", "Lecktest Fortsetzen angefordert");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_CANCEL_REQUEST = new LeaktestStatusValues(67108864, "LEAKTEST_STATUS_CANCEL_REQUEST", "Lecktest Anforderung Abbruch");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_MB_WARMUP = new LeaktestStatusValues(134217728, "LEAKTEST_STATUS_MB_WARMUP", "Messbank ist beim Aufwärmen");
    public static readonly LeaktestStatusValues LEAKTEST_STATUS_ENDED = new LeaktestStatusValues(268435456, "LEAKTEST_STATUS_ENDED", "Lecktest wurde beendet");
    /// <summary>
    /// This map is filled on the first getItemForId call and kept afterwards.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, LeaktestStatusValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static LeaktestStatusValues[] values()
    {
      // A new array is returned on each call, so edits made by a caller do not reach the
      // constants.
      return new LeaktestStatusValues[] {
        LEAKTEST_STATUS_NULL_VALUE,
        LEAKTEST_STATUS_STARTED,
        LEAKTEST_STATUS_CANCELED,
        LEAKTEST_STATUS_OK,
        LEAKTEST_STATUS_NOK,
        LEAKTEST_STATUS_CLOSE_PLUG,
        LEAKTEST_STATUS_OPEN_PLUG,
        LEAKTEST_STATUS_VALVE_OFF_PLUG_ON,
        LEAKTEST_STATUS_PC_START_REQUEST,
        LEAKTEST_STATUS_CONTINUE_REQUEST,
        LEAKTEST_STATUS_CANCEL_REQUEST,
        LEAKTEST_STATUS_MB_WARMUP,
        LEAKTEST_STATUS_ENDED
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private LeaktestStatusValues(int id, string mnemonic, string description)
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
      // Returns true if any bit of value overlaps this id. For example, CLOSE_PLUG (16) tested
      // with 0x10 gives true. A mask of 0, or the neutral value, always gives false.
      if ((this.id & value) != 0)
        return true;
      return false;
    }
    /// <summary>
    /// return constant for its value
    /// </summary>
    public static LeaktestStatusValues getItemForId(int id)
    {
      // The map is built lazily. A duplicate id in values() would make Add throw an
      // ArgumentException.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, LeaktestStatusValues>();
        foreach(LeaktestStatusValues item in LeaktestStatusValues.values())
          lookup.Add(item.id, item);
      }
      // Combined words such as 17 are not keys and give null, so test them with
      // isBitSet on single flags.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
