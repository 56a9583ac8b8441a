/*
 * Declares a single callback that receives a WgaStatus plus two int arrays, errors and warnings.
 */
using System.Windows.Forms;
using wga3.structs;
using ControlCollection = System.Windows.Forms.Control.ControlCollection;
using wga3.structs.values;

namespace wga3.structs
{
    public interface WgaHardwareCallbackInterface
    {
        void updateState(WgaStatus status, int[] errors, int[] warnings);
 
    }
}
