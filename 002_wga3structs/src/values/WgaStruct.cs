/*
 * Declares one method that renders a structure as log text at a given indent.
 */
namespace wga3.structs.values
{
    public interface WgaStruct
    {
        string createLogData(int indent);
    }
}
