using System;

/// <summary>
/// A progress bar's work: totalWork steps, onStep after each step, onComplete at the end.
/// </summary>
public class FunctionActivationOption
{
    public int totalWork;
    public bool autoStart;
    public Action<FunctionActivationInfo> onStep;
    public Action<FunctionActivationInfo> onComplete;
    public Action<FunctionActivationInfo> onCancel;
    public Action<FunctionActivationInfo> onUpdate;

    public FunctionActivationOption(int totalWork, bool autoStart, Action<FunctionActivationInfo> onStep, Action<FunctionActivationInfo> onComplete, Action<FunctionActivationInfo> onCancel, Action<FunctionActivationInfo> onUpdate)
    {
        this.totalWork = totalWork;
        this.autoStart = autoStart;
        this.onStep = onStep;
        this.onComplete = onComplete;
        this.onCancel = onCancel;
        this.onUpdate = onUpdate;
    }
}
