/*
 * Empty class with no base type and no members.
 */
namespace TaldeTec 
{
    public class forbidActionCommand
    {
    }
}
