/*
 * Gives typed access to ListCli rows through two TBLListCli.Record wrappers built over the base
 * class's new and update records. Each Load overload rebuilds them, so Load must run before
 * Create, lookups or navigation. Lookups, navigation, Insert and Update return the same
 * update-side wrapper object, or null when the base step returns null. GetNextPosition stands
 * apart and queries one list's highest Position.
 */
namespace TI_PDA.BD.TBL
{
  public class DocListCli : DocBase
  {
    private TBLListCli.Record m_NewRecord;
    private TBLListCli.Record m_Record;

    public DocListCli(BD_Base db) : base(db, TBLListCli.NAME) { }

    public void Load(DocBase.TIndex idx, object[] start, object[] end)
    {
      Load_Ex(idx, start, end);
      // The wrappers are rebuilt after Load_Ex because it sets the base records they point at.
      m_NewRecord = new TBLListCli.Record(m_NewBaseRecord);
      m_Record = new TBLListCli.Record(m_UpdBaseRecord);
    }

    public void Load(DocBase.TIndex idx)
    {
      Load(idx, null, null);
    }

    public override void Load(string qry, bool updattable)
    {
      base.Load(qry, updattable);
      m_NewRecord = new TBLListCli.Record(m_NewBaseRecord);
      m_Record = new TBLListCli.Record(m_UpdBaseRecord);
    }

    public TBLListCli.Record Create()
    {
      Create_Ex();
      return m_NewRecord;
    }

    public TBLListCli.Record Get(params object[] value)
    {
      // The base result only picks between the shared wrapper and null; its own value is not
      // passed on.
      return (Get_Ex(value) != null) ? m_Record : null;
    }

    public long Exist(DocBase.TIndex idx, params object[] value)
    {
      return Exist<long>(idx, value);
    }

    public TBLListCli.Record Get()
    {
      return (Get_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record Next()
    {
      return (Next_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record First()
    {
      return (First_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record Prev()
    {
      return (Prev_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record Last()
    {
      return (Last_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record Insert()
    {
      return (Insert_Ex() != null) ? m_Record : null;
    }

    public TBLListCli.Record Update()
    {
      return (Update_Ex() != null) ? m_Record : null;
    }

    /// <summary> Devolve a próxima posição livre numa lista de clientes </summary>
    /// <param name="nrTbl"> Número da lista </param>
    /// <returns> A maior posição existente mais um </returns>
    public int GetNextPosition(short nrTbl)
    {
      // Takes MAX of Position within one list. For example, positions 1, 2 and 5 give 5, so 6 is
      // returned.
      string qry = string.Format("SELECT MAX({1}) FROM {0} WHERE {2}={3};",
                     TBLListCli.NAME, TBLListCli.Col.Position, TBLListCli.Col.NrTabl, nrTbl);
      int maxPos = m_db.ExecuteScalar<int>(qry);
      return maxPos + 1;
    }
  }
}
