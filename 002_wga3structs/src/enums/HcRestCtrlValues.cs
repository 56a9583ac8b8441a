/// generated code
namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class HcRestCtrlValues : WgaConstantValue
  {
    /// <summary>
    /// These are command codes 0, 1 and 2, where 0 only asks for the status. They are sent as whole
    /// values, not combined. The const copies must match the instances below.
    /// </summary>
    public const int _HCREST_CTRL_GET_STATUS = 0; // HC-Reste Status Abfrage
    public const int _HCREST_CTRL_START = 1; // HC-Reste Start
    public const int _HCREST_CTRL_STOP = 2; // HC-Reste Stop
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    public static readonly HcRestCtrlValues HCREST_CTRL_GET_STATUS = new HcRestCtrlValues(0, "HCREST_CTRL_GET_STATUS", "HC-Reste Status Abfrage");
    public static readonly HcRestCtrlValues HCREST_CTRL_START = new HcRestCtrlValues(1, "HCREST_CTRL_START", "HC-Reste Start");
    public static readonly HcRestCtrlValues HCREST_CTRL_STOP = new HcRestCtrlValues(2, "HCREST_CTRL_STOP", "HC-Reste Stop");
    /// <summary>
    /// This map is filled on the first getItemForId call and reused afterwards.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, HcRestCtrlValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static HcRestCtrlValues[] values()
    {
      // A new array is returned on each call, in declaration order.
      return new HcRestCtrlValues[] {
        HCREST_CTRL_GET_STATUS,
        HCREST_CTRL_START,
        HCREST_CTRL_STOP
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private HcRestCtrlValues(int id, string mnemonic, string description)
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
    public static HcRestCtrlValues getItemForId(int id)
    {
      // The map is built lazily from values(), and a duplicate id there would make Add throw.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, HcRestCtrlValues>();
        foreach(HcRestCtrlValues item in HcRestCtrlValues.values())
          lookup.Add(item.id, item);
      }
      // Any code other than 0, 1 or 2 gives null.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
