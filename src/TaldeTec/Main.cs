/*
 * The concrete Main scene; all of its members come from MainBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class Main : MainBase
    {

    }
}
