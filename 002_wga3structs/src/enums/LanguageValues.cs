/// generated code
namespace wga3.structs.enums
{
/// <summary>
/// enumeration with known constants
/// </summary>
  public class LanguageValues : WgaConstantValue
  {
    /// <summary>
    /// The language ids are 0 and 1, and they are whole values rather than flags. The const copies
    /// must match the instances below.
    /// </summary>
    public const int _LANGUAGE_GERMAN = 0; // Deutsch
    public const int _LANGUAGE_ENGLISH = 1; // Englisch
    /// <summary>
    /// The id is the lookup key and must stay unique.
    /// </summary>
    public readonly int id;
    public readonly string mnemonic;
    public readonly string description;
    /// <summary>
    /// These are created in textual order when the type is first used.
    /// </summary>
    public static readonly LanguageValues LANGUAGE_GERMAN = new LanguageValues(0, "LANGUAGE_GERMAN", "Deutsch");
    public static readonly LanguageValues LANGUAGE_ENGLISH = new LanguageValues(1, "LANGUAGE_ENGLISH", "Englisch");
    /// <summary>
    /// This map is filled on the first getItemForId call and reused afterwards.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, LanguageValues> lookup = null;
    /// <summary>
    /// return all constants as an array
    /// </summary>
    public static LanguageValues[] values()
    {
      // A new array is returned on each call, with German first and English second.
      return new LanguageValues[] {
        LANGUAGE_GERMAN,
        LANGUAGE_ENGLISH
      };
    }
    /// <summary>
    /// constructor - values should be invariant arbitrary values of the enumeration
    /// </summary>
    private LanguageValues(int id, string mnemonic, string description)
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
    public static LanguageValues getItemForId(int id)
    {
      // The map is built lazily from values(). A duplicate id would make Add throw.
      if (lookup == null)
      {
        lookup = new System.Collections.Generic.Dictionary<int, LanguageValues>();
        foreach(LanguageValues item in LanguageValues.values())
          lookup.Add(item.id, item);
      }
      // Any id other than 0 or 1 gives null.
      return lookup.ContainsKey(id) ? lookup[id] : null;
    }
    
  }
}
