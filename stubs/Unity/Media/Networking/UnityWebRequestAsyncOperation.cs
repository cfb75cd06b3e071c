// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation (Unity engine): what SendWebRequest returns; done when the response is in.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; internal set; }

        public override bool isDone { get { return webRequest.isDone; } }

        public override float progress { get { return webRequest.isDone ? 1f : Mathf.Max(0f, webRequest.downloadProgress); } }

        // Runs on the main thread (posted by the transport): raises completed.
        internal void Complete()
        {
            SetDone();
        }
    }
}
