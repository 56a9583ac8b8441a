/// generated code
namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class LeaktestCtrlValues : WgaConstantValue
  {
    /// <summary>
    /// These are command codes. Continue is 4, not 3, and no command uses 3. The const copies must
    /// keep the same values as the instances below.
    /// </summary>
    public const int _LEAKTEST_CTRL_GET_STATUS = 0; // Lecktest Status Abfrage
    public const int _LEAKTEST_CTRL_START = 1; // Lecktest Start
    public const int _LEAKTEST_CTRL_STOP = 2; // Lecktest Stop
    public const int _LEAKTEST_CTRL_CONTINUE = 4; // Lecktest Fortsetzung
    /// <summary>
    /// The id is the lookup key, so it must be unique within this class.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// These are initialised in declaration order on first use of the type.
    /// </summary>
    public static readonly LeaktestCtrlValues LEAKTEST_CTRL_GET_STATUS = new LeaktestCtrlValues(0, "LEAKTEST_CTRL_GET_STATUS", "Lecktest Status Abfrage");
    public static readonly LeaktestCtrlValues LEAKTEST_CTRL_START = new LeaktestCtrlValues(1, "LEAKTEST_CTRL_START", "Lecktest Start");
    public static readonly LeaktestCtrlValues LEAKTEST_CTRL_STOP = new LeaktestCtrlValues(2, "LEAKTEST_CTRL_STOP", "Lecktest Stop");
    public static readonly LeaktestCtrlValues LEAKTEST_CTRL_CONTINUE = new LeaktestCtrlValues(4, "LEAKTEST_CTRL_CONTINUE", "Lecktest Fortsetzung");
    /// <summary>
    /// This map is filled once, on the first lookup.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, LeaktestCtrlValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static LeaktestCtrlValues[] values()
    {
      // A new array is returned on each call, in declaration order.
      return new LeaktestCtrlValues[] {
        LEAKTEST_CTRL_GET_STATUS,
        LEAKTEST_CTRL_START,
        LEAKTEST_CTRL_STOP,
        LEAKTEST_CTRL_CONTINUE
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private LeaktestCtrlValues(int id, string mnemonic, string description)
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
    public static LeaktestCtrlValues getItemForId(int id)
    {
      // The map is built lazily. A repeated id in values() would make Add throw an
      // ArgumentException.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, LeaktestCtrlValues>();
        foreach(LeaktestCtrlValues item in LeaktestCtrlValues.values())
          lookup.Add(item.id, item);
      }
      // Ids other than 0, 1, 2 and 4, such as 3, give null.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
