// Stand-in for the Unity ads service: no advert is shown. Initialize answers a frame later, as the
// service does not answer at once: from then on IsReady is true and Show answers Finished, before that Failed.
namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported = true;
		public static bool allowPrecache;
		static int readyFrame = int.MaxValue;

		public static void Initialize(string appId, bool testMode) {
			readyFrame = Time.frameCount + 1;
			System.Console.WriteLine("ads: initialised " + appId + (testMode ? " (test mode)" : ""));
		}

		public static bool IsReady() => Time.frameCount >= readyFrame;

		public static void Show(string placementId, ShowOptions options) =>
			options.resultCallback(IsReady() ? ShowResult.Finished : ShowResult.Failed);
	}
}
