/*
 * An abstract record source that the template parsers walk: they call FirstLine and then NextLine
 * until one returns false, reading the current record between calls. It also supplies the current
 * date and time as text, plus seller details and a copy count that only subclasses can set.
 */
using System;
/// <summary>
/// Namespace para tipos de documentos.
/// </summary>
namespace TelraNix
{
    public abstract class PrintBase
    {
        private string m_NomeVendedor = string.Empty;
        private long m_NrVendedor = 0;
        private short m_NrVias = 0;

        public bool HasDoc = true;

        /// <summary>
        /// Read fresh on each access, so lines printed at different moments can show different
        /// times.
        /// </summary>
        public string DataActual { get { return System.DateTime.Now.ToString("yyyy-MM-dd"); } }
        public string HoraActual { get { return System.DateTime.Now.ToString("HH:mm:ss"); } }

        public long NrVendedor
        { 
            get { return m_NrVendedor; }
            protected set { m_NrVendedor = value; } 
        }
        public string NomeVendedor
        {
            get { return m_NomeVendedor; }
            protected set { m_NomeVendedor = value; }
        }
        public short NrVias
        {
            get { return m_NrVias; }
            protected set { m_NrVias = value; }
        }

        public abstract void Init();
        public abstract void Terminate();

        public abstract bool FirstLine();
        public abstract bool PrevLine();
        public abstract bool NextLine();
    }
}
