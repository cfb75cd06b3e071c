// Stand-in for Boo.Lang.List<T> (Boo.Lang, the Boo runtime that older Unity versions ship): a growable list, serialised as a JSON array.
namespace Boo.Lang
{
    public class List<T> : System.Collections.Generic.List<T>
    {
    }
}
