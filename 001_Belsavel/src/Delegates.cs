// global Delegates
public delegate void Callback();
/// <summary>
/// Generic forms pass one, two or three typed arguments to the callback.
/// </summary>
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
