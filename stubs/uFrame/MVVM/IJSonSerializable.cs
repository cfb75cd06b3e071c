// Stand-in for uFrame.MVVM.IJSonSerializable (uFrame MVVM): an event that turns itself into JSON text and back.
namespace uFrame.MVVM
{
    public interface IJSonSerializable
    {
        string Serialize();
        void Deserialize(string json);
    }
}
