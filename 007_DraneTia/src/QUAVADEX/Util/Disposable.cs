using System;

namespace QUAVADEX.Util
{
    /// <summary>
    /// Base dos objetos com recursos (BD, tabelas, XML): Dispose(bool) das classes derivadas termina
    /// com base.Dispose(disposing), que marca IsDisposed.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }
}
