using System;

/// <summary>
/// Message-only ApplicationException that DBCache throws to abort a cache open attempt.
/// </summary>
class MyException : System.ApplicationException
{
    public MyException(string message) : base(message){}
}
