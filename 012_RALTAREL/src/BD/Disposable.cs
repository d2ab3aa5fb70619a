using System;

namespace RALTAREL.BD
{
    /// <summary>
    /// Base das classes que libertam recursos (DBObj, TableRecordSetObj): IDisposable com IsDisposed.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        private bool m_disposed = false;

        public bool IsDisposed
        {
            get { return m_disposed; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            m_disposed = true;
        }
    }
}
