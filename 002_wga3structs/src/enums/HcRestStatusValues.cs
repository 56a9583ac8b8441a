/// generated code
namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class HcRestStatusValues : WgaConstantBitmapValue, WgaConstantValue
  {
    /// <summary>
    /// These are bit flags, so a status word can carry several at once. For example, 1 + 134217728
    /// means the test is running while the measuring bench warms up. Ids 16 through bit 23 are not
    /// used.
    /// </summary>
    public const int _HCREST_STATUS_NULL_VALUE = 0; // Neutralwert - kein Bit gesetzt
    public const int _HCREST_STATUS_STARTED = 1; // HC-Reste läuft
    public const int _HCREST_STATUS_CANCELED = 2; // HC-Reste Abgebrochen
    public const int _HCREST_STATUS_OK = 4; // HC-Reste OK (erfolgreich)
    public const int _HCREST_STATUS_NOK = 8; // HC-Reste NOK (fehlgeschlagen)
    /// <summary>
    /// The request and state flags sit at bits 24, 26, 27 and 28 (1 &lt;&lt; 24 = 16777216). Bit 25
    /// is not used in this set.
    /// </summary>
    public const int _HCREST_STATUS_PC_START_REQUEST = 16777216; // HC-Reste Start im PC-Modus
    public const int _HCREST_STATUS_CANCEL_REQUEST = 67108864; // HC-Reste Anforderung Abbruch
    public const int _HCREST_STATUS_MB_WARMUP = 134217728; // Messbank ist beim Aufwärmen
    public const int _HCREST_STATUS_ENDED = 268435456; // HC-Reste beendet
    /// <summary>
    /// The id is the lookup key, so it must be unique among the constants of this class.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// These are initialised in textual order on first use of the type.
    /// </summary>
    public static readonly HcRestStatusValues HCREST_STATUS_NULL_VALUE = new HcRestStatusValues(0, "HCREST_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
    public static readonly HcRestStatusValues HCREST_STATUS_STARTED = new HcRestStatusValues(1, "HCREST_STATUS_STARTED", "HC-Reste läuft");
    public static readonly HcRestStatusValues HCREST_STATUS_CANCELED = new HcRestStatusValues(2, "HCREST_STATUS_CANCELED", "HC-Reste Abgebrochen");
    public static readonly HcRestStatusValues HCREST_STATUS_OK = new HcRestStatusValues(4, "HCREST_STATUS_OK", "HC-Reste OK (erfolgreich)");
    public static readonly HcRestStatusValues HCREST_STATUS_NOK = new HcRestStatusValues(8, "HCREST_STATUS_NOK", "HC-Reste NOK (fehlgeschlagen)");
    public static readonly HcRestStatusValues HCREST_STATUS_PC_START_REQUEST = new HcRestStatusValues(16777216, "HCREST_STATUS_PC_START_REQUEST", "HC-Reste Start im PC-Modus");
    public static readonly HcRestStatusValues HCREST_STATUS_CANCEL_REQUEST = new HcRestStatusValues(67108864, "HCREST_STATUS_CANCEL_REQUEST", "HC-Reste Anforderung Abbruch");
    public static readonly HcRestStatusValues HCREST_STATUS_MB_WARMUP = new HcRestStatusValues(134217728, "HCREST_STATUS_MB_WARMUP", "Messbank ist beim Aufwärmen");
    public static readonly HcRestStatusValues HCREST_STATUS_ENDED = new HcRestStatusValues(268435456, "HCREST_STATUS_ENDED", "HC-Reste beendet");
    /// <summary>
    /// This map is filled once, on the first lookup.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, HcRestStatusValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static HcRestStatusValues[] values()
    {
      // A new array is returned on each call, so changes made by a caller do not reach the
      // constants.
      return new HcRestStatusValues[] {
        HCREST_STATUS_NULL_VALUE,
        HCREST_STATUS_STARTED,
        HCREST_STATUS_CANCELED,
        HCREST_STATUS_OK,
        HCREST_STATUS_NOK,
        HCREST_STATUS_PC_START_REQUEST,
        HCREST_STATUS_CANCEL_REQUEST,
        HCREST_STATUS_MB_WARMUP,
        HCREST_STATUS_ENDED
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private HcRestStatusValues(int id, string mnemonic, string description)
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
      // Returns true if any bit of value overlaps this id. For example, OK (4) tested with 4 | 8
      // gives true. A mask of 0, or the neutral value, always gives false.
      if ((this.id & value) != 0)
        return true;
      return false;
    }
    /// <summary>
    /// return constant for its value
    /// </summary>
    public static HcRestStatusValues getItemForId(int id)
    {
      // The map is built lazily. A duplicate id in values() would make Add throw an
      // ArgumentException.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, HcRestStatusValues>();
        foreach(HcRestStatusValues item in HcRestStatusValues.values())
          lookup.Add(item.id, item);
      }
      // Only single-flag ids are keys, so a combined word such as 5 (1 + 4) gives
      // null.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
