/*
 * Computes the uppercase hex MD5 of a byte array on a new thread started by Start. Result stays
 * null until the work ends, and it is volatile so a polling thread sees the value.
 */
using System.Threading;

/// <summary>
/// Класс используется для расчёта MD5 в отдельном потоке.
/// </summary>
public class Md5ThreadCalculator
{
    public Md5ThreadCalculator(byte[] contentBytes)
    {
        _contentBytes = contentBytes;
    }

    public string Result
    {
        get { return _result; }
    }

    public void Start()
    {
        ThreadStart threadStarter = DoWork;
        Thread thread = new Thread(threadStarter);
        thread.Start();
    }

    private void DoWork()
    {
        string result = SecurityUtils.CalculateMd5(_contentBytes);
        _result = result;
    }

    private readonly byte[] _contentBytes;

    private volatile string _result;
}
