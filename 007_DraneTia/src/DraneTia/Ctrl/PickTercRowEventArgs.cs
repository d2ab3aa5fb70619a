/*
 * Carries a third party's three ids in a cancellable event argument, so handlers can read them and
 * set Cancel.
 */
using System;
using System.ComponentModel;

namespace DraneTia.Ctrl
{
  public class PickTercRowEventArgs : CancelEventArgs
  {
    private Terc m_Cli;

    public Terc Cli { get { return m_Cli; } set { m_Cli = value; } } // cliente
    public struct Terc
    {
      public Int64 AiCli;
      public Int64 NrCli;
      public Int64 NrFor;
    }

    public PickTercRowEventArgs(Terc cli) : base() { m_Cli = cli; }
    /// <summary>
    /// Cancel starts at the given value instead of the default false.
    /// </summary>
    public PickTercRowEventArgs(Terc cli, Boolean cancel) : base(cancel) { m_Cli = cli; }
  }
}
