// Stand-in for the Unity ads service: no advert is shown; Show answers Finished once Initialize has
// been called, else Failed.
namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported = true;
		public static bool allowPrecache;
		static bool initialized;

		public static void Initialize(string appId, bool testMode) {
			initialized = true;
			System.Console.WriteLine("ads: initialised " + appId + (testMode ? " (test mode)" : ""));
		}

		public static void Show(string placementId, ShowOptions options) =>
			options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
	}
}
