// Stand-in for UnityEngine.TouchScreenKeyboard (Unity engine): the on-screen keyboard an InputField opens; the host's type command closes it with Done.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public enum Status
        {
            Visible = 0,
            Done = 1,
            Canceled = 2,
            LostFocus = 3
        }

        internal TouchScreenKeyboard(string text)
        {
            this.text = text ?? "";
            status = Status.Visible;
        }

        public string text { get; set; }

        public Status status { get; internal set; }

        /// <summary>Shown while visible; hiding it counts as losing the focus.</summary>
        public bool active
        {
            get { return status == Status.Visible; }
            set
            {
                if (value) status = Status.Visible;
                else if (status == Status.Visible) status = Status.LostFocus;
            }
        }
    }
}
