/*
 * Exception type that carries an optional message and derives directly from System.Exception.
 */
using System;

namespace Brimeto.Empower.Common
{

  public class ModuleManagerException : Exception
  {
    public ModuleManagerException()
    {
    }
    public ModuleManagerException(string message)
       : base(message)
    {
    }
  }
}
