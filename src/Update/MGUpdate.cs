using System;

namespace Update
{
    /// <summary>
    /// The update check run at start. There is no update server, so Init finds no update and
    /// calls back at once.
    /// </summary>
    public class MGUpdate
    {
        public static readonly MGUpdate Instance = new MGUpdate();

        public void Init(Action onFinish)
        {
            if (onFinish != null)
                onFinish();
        }

        /// <summary>
        /// Preloading of the downloaded resources; onFinish is called when it is done.
        /// </summary>
        public static class PreloadManager
        {
            public static Action onFinish;
        }
    }
}
