/*
 * Event carrying one MainBtnType value, set and read without checks.
 */
namespace TaldeTec
{
    public class ClickMainpageBtnEvent
    {
        public MainBtnType MainType { get; set; }
    }
}
