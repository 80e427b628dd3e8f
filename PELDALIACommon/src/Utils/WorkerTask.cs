namespace PELDALIA.Common.Utils
{
	/// <summary>
	/// Zadanie do wykonania w czasie w którym widoczna jest kontrolka
	/// </summary>
	public delegate T WorkerTask<T>();
}
