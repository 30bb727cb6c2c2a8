/*
 * Delegate types for text output, per-step status and per-step percentage notifications stored in
 * SetupCallbacks.
 */
using Microsoft.VisualC;

namespace Ixdalin.StorageSDKs.ESeries
{
	public delegate void OutputCallbackHandler(string line);

	public delegate void ProgressCallbackHandler(int wStep, int status);

	public delegate void StepProgressCallbackHandler(int wStep, int percentage);
}
