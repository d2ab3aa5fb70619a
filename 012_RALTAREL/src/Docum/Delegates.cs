using System.Collections.Generic;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    // delegados usados no ProgressDlg

    /// <summary>
    /// Texto de informação para a caixa de progresso
    /// </summary>
    /// <param name="info">texto</param>
    public delegate void ShowInfo(string info);

    /// <summary>
    /// Evento usado para atualizar os lançamentos irregulares. Se quiser, em vez de continuar, pode parar o documento.
    /// </summary>
    /// <param name="listaIregulares">lista dos lançamentos irregulares</param>
    /// <param name="record">registo atual</param>
    public delegate void OnRegularizaLançamento(SortedList<long, LanRec> listaIregulares, LanRec record);

    /// <summary>
    /// Evento usado para informar à View da criação de um novo lançamento automático. A direcção é de cima para baixo!
    /// </summary>
    public delegate void OnNewAutoLancAdded();
}
