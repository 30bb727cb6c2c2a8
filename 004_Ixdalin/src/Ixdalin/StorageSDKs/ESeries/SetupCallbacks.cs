/*
 * Holds the optional handlers. All three start null, and ESeriesDevice skips the progress and step
 * handlers while they stay null.
 */
namespace Ixdalin.StorageSDKs.ESeries
{
	public class SetupCallbacks
	{
		public SetupCallbacks()
		{
			this.outputhandler = null;
			this.progresshandler = null;
			this.stepprogresshandler = null;
		}

		public OutputCallbackHandler outputhandler;

		public ProgressCallbackHandler progresshandler;

		public StepProgressCallbackHandler stepprogresshandler;
	}
}
