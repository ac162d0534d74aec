/*
 * Exception for the DIP message classes that carries a DipError code with its message, optionally
 * wrapping an inner exception; Error returns that code.
 */
using System;

namespace Nordafen.RadioLib.Dip
{
  public class DipException: Exception
  {
    private DipError _error;

    public DipError Error
    {
      get
      {
        return _error;
      }
    }

    public DipException(DipError error, string message):
      base(message)
    {
      _error = error;
    }

    public DipException(DipError error, string message, Exception innerException):
      base(message, innerException)
    {
      _error = error;
    }
  }
}
