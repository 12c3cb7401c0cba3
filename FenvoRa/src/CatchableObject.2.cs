/// <summary>
/// Pooled catchable object whose catch attempts fail and whose release does nothing unless a
/// subclass overrides them.
/// </summary>
public class CatchableObject : PoolableObject
{
	private void Start()
	{
	}

	public virtual bool TryCatchWithPower(float power)
	{
		return false;
	}

	public virtual bool Catch()
	{
		return false;
	}

	public virtual void Release()
	{
	}
}
