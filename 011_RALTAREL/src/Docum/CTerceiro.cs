using System;
using RALTAREL.DB;
using RALTAREL.Table;
using System.Data.Common;
using System.Diagnostics;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Representa o Terceiro em uso na aplicação.
    ///
    /// </summary>
    public class CTerceiro : Terceiro
    {
        /// <summary>
        /// Representa a tabela TipoSituacaoCli
        /// O estado em que a conta se encontra(normal, confirmada, em alerta, cortada...)
        /// Determina por exemplo se o plafon é rigoroso e se o estado de conta está cortada já não poderão ser emitidos documentos
        /// para o cliente.
        /// Esta tabela está na base de dados(vault_xxx.sdf) que é específica de cada egendes.
        ///
        /// O acesso à tabela para leitura e escrita deve ser feito exclusivamente através
        /// desta instância.
        ///
        /// Para aceder ao record que reflete a posição corrente da tabela, deve ser usada a propriedade
        /// RecordLocal.
        /// </summary>
        private TipoSituacaoCli m_HndTipoSituacao;
        
        /// <summary>
        /// Representa a tabela CPag
        /// Por defeito é guardado no cliente qual a condição de pagamento.
        /// Esta tabela está na base de dados(vault_xxx.sdf) que é específica de cada egendes.
        /// O acesso à tabela para leitura e escrita deve ser feito exclusivamente através
        /// desta instância.
        /// Para aceder ao record que reflete a posição corrente da tabela, deve ser usada a propriedade
        /// RecordLocal.
        ///  
        /// </summary>
        private CPag m_HndCPag;

        /// <summary>
        /// Representa a tabela MExportacao
        /// Por defeito é guardado no cliente qual o motivo de exportação.
        /// Esta tabela está na base de dados(vault_xxx.sdf) que é específica de cada egendes.
        /// O acesso à tabela para leitura e escrita deve ser feito exclusivamente através
        /// desta instância.
        /// Para aceder ao record que reflete a posição corrente da tabela, deve ser usada a propriedade
        /// RecordLocal.
        /// 
        /// </summary>
        private MExp m_HndMExp;

        /// <summary>
        /// Construction opens none of the lookup tables; each handle is created on first use by its
        /// GetHnd method, so building a CTerceiro stays cheap.
        /// </summary>
        public CTerceiro(IDatabase db)
            :base(db)
        { 
        }

        /// <summary>
        /// Devolve a variável m_HndTipoSituacao testando valor de nulo.
        /// Foi necessário criar este acesso por via de método de forma a desacoplar GetRec dos construtores
        /// isto porque demora algum tempo a executar.
        /// </summary>
        /// <returns></returns>
        public TipoSituacaoCli GetHndTipoSituacao()
        {
            // The handle is created once and then reused; CloseHndTipoSituacao is the only place
            // that clears it.
            if (m_HndTipoSituacao == null)
                m_HndTipoSituacao = new TipoSituacaoCli(m_db);

            // The record is read only when the customer has a non-zero Situacao and the handle
            // holds no record or one whose TipoSituacao differs. A zero Situacao
            // leaves whatever record the handle last held.
            if (RecordLocal != null && RecordLocal.Situacao != 0 && m_HndTipoSituacao != null && (m_HndTipoSituacao.RecordLocal == null || m_HndTipoSituacao.RecordLocal.TipoSituacao != RecordLocal.Situacao))
                 m_HndTipoSituacao.RecordLocal = m_HndTipoSituacao.GetRec(RecordLocal.Situacao);
            
            // The returned instance is owned by this object and is disposed in Dispose, so callers
            // must not dispose it.
            return m_HndTipoSituacao;
        }

        /// <summary>
        /// Devolve a variável m_HndCPAg testando valor de nulo.
        /// Foi necessário criar este acesso por via de método de forma a desacoplar GetRec dos construtores
        /// isto porque demora algum tempo a executar.
        /// </summary>
        /// <returns></returns>
        public CPag GetHndCPag()
        {
            // This is created on first call and kept until CloseHndCPag clears it.
            if (m_HndCPag == null)
                m_HndCPag = new CPag(m_db);

            // GetRec runs only when the customer's CPag is non-zero and no record is cached or it
            // differs from the cached record's CPag, so repeated calls for the same customer do not hit the database.
            if (RecordLocal != null && RecordLocal.CPag != 0 && m_HndCPag != null && (m_HndCPag.RecordLocal == null || m_HndCPag.RecordLocal.CPag != RecordLocal.CPag))
                m_HndCPag.RecordLocal = m_HndCPag.GetRec(RecordLocal.CPag);
                
            return m_HndCPag;
        }

        /// <summary>
        /// Devolve a variável m_HndMExp testando valor de nulo.
        /// Foi necessário criar este acesso por via de método de forma a desacoplar GetRec dos construtores
        /// isto porque demora algum tempo a executar.
        /// </summary>
        /// <returns></returns>
        public MExp GetHndMExp()
        {
            // This is created on first call and kept until CloseHndMExp clears it.
            if (m_HndMExp == null)
                m_HndMExp = new MExp(m_db);

            // This follows the same rule as the other handles: the lookup runs only when MExp is
            // non-zero and no record is loaded or it differs from the loaded record.
            if (RecordLocal != null && RecordLocal.MExp != 0 && m_HndMExp != null && (m_HndMExp.RecordLocal == null || m_HndMExp.RecordLocal.MExp != RecordLocal.MExp))
                m_HndMExp.RecordLocal = m_HndMExp.GetRec(RecordLocal.MExp);

            return m_HndMExp;
        }

        /// <summary>
        /// Verifica se o cliente está a ser utilizado na conta corrente.
        /// </summary>
        /// <returns></returns>
        public bool IsBeingUsedInCC()
        {
            // AI_Terc zero marks a record that has no stored key yet, so there is nothing to look
            // up in the current account.
            Trace.Assert(RecordLocal != null && RecordLocal.AI_Terc != 0, "CTerceiro.IsBeingUsedInCC:record can not be null and must have a valid AI_Terc");

            return IsBeingUsedInCC(RecordLocal.AI_Terc);
        }

        /// <summary>
        /// Verifica se o cliente está a ser utilizado nos documentos.
        /// </summary>
        /// <returns></returns>
        public bool IsBeingUsedInDoc()
        {
            // This has the same precondition as IsBeingUsedInCC: a loaded record with a non-zero
            // AI_Terc.
            Trace.Assert(RecordLocal != null && RecordLocal.AI_Terc != 0, "CTerceiro.IsBeingUsedInDoc:record can not be null and must have a valid AI_Terc");
            return IsBeingUsedInDoc(RecordLocal.AI_Terc);
        }

        /// <summary>
        /// A conta de cliente afigura-se normal se a accaoConta é os Produto e se estado familia esta vazio
        /// </summary>
        /// <returns></returns>
        public bool IsNormal()
        {
            // Trace.Assert only reports the failure. Execution continues, and a null RecordLocal
            // would then fail when dereferenced below.
            Trace.Assert(RecordLocal != null, "CTerceiro.IsNormal: record can  not be null.");

            // This call is made for its side effect: it ensures m_HndTipoSituacao exists and
            // matches the customer's Situacao before Accao is read.
            GetHndTipoSituacao();

            // With no situation record loaded, the answer is false rather than an exception. The
            // state test itself is delegated to the record, using the situation's Accao.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsNormal(m_HndTipoSituacao.RecordLocal.Accao);
        }
        
        /// <summary>
        /// Inativo significa que a conta de cliente está confirmada, mas por alguma razão passou a inativo não faz parte do estado normal.
        /// </summary>
        /// <returns></returns>
        public bool IsRegistoInativo()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsRegistoInativo: record can  not be null.");

            // This refreshes the situation handle so that Accao reflects the current customer.
            GetHndTipoSituacao();

            // This returns false when no situation record is loaded.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsRegistoInativo(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// O cliente está no plafond se o PlafondEspec>=PlafondPend ou PlafondEspec>=PlafRecebido
        /// </summary>
        /// <returns></returns>
        public bool IsPlafondConfirmado()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsPlafondConfirmado: record can  not be null.");
            
            // The situation handle must be current before Accao is passed to the record's plafond
            // test.
            GetHndTipoSituacao();

            // This returns false when no situation record is loaded, so a missing TipoSituacao
            // never counts as a confirmed plafond.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsPlafondConfirmado(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// Se o cliente tem plafond rigoroso e excedeu o plafond terá de mostrar uma mensagem e não poderá avançar, quando tentar emitir.
        /// </summary>
        /// <returns></returns>
        public bool IsPlafondRigoroso()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsPlafondRigoroso: record can  not be null.");
            GetHndTipoSituacao();
            // A missing situation record yields false, so the strict plafond check does not block
            // issuing in that case.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsPlafondRigoroso(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// O cliente é considerado estar na tabela como confirmado a Conta esta em estado normal.
        /// </summary>
        /// <returns></returns>
        public bool IsContaConfirmada()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsContaConfirmada: record can  not be null.");
            GetHndTipoSituacao();
            // This returns false when no situation record is loaded.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsContaConfirmada(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// A conta de cliente aparece como estando em alerta
        /// </summary>
        /// <returns></returns>
        public bool IsContaEmAlerta()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsContaEmAlerta: record can  not be null.");
            GetHndTipoSituacao();
            // This returns false when no situation record is loaded.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsContaEmAlerta(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// A conta de cliente aparece como estando cortada, caso aconteça é necessário clicar na conta para ver os motivos.
        /// O utilizador poderá emitir documentos. Dependendo do que for preenchido nos diversos parametros 
        /// </summary>
        /// <returns></returns>
        public bool IsContaCortada()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsContaCortada: record can  not be null.");
            GetHndTipoSituacao();
            // This returns false when no situation record is loaded, so a customer without a
            // situation is never reported as blocked.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsContaCortada(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// A conta de cliente aparece como contencioso
        /// </summary>
        /// <returns></returns>
        public bool IsContaEmContencioso()
        {
            Trace.Assert(RecordLocal != null, "CTerceiro.IsContaEmContencioso: record can  not be null.");
            GetHndTipoSituacao();
            // This returns false when no situation record is loaded.
            return m_HndTipoSituacao.RecordLocal != null && RecordLocal.IsContaEmContencioso(m_HndTipoSituacao.RecordLocal.Accao);
        }

        /// <summary>
        /// Destroi os membros COM e fecha a tabela
        /// </summary>
        private void CloseHndTipoSituacao()
        {
            if (m_HndTipoSituacao != null)
            {
                // After Dispose the field is set to null, so a later GetHndTipoSituacao builds a
                // fresh handle instead of using a disposed one.
                m_HndTipoSituacao.Dispose();
                m_HndTipoSituacao = null;
            }
        }

        /// <summary>
        /// Destroi os membros COM e fecha a tabela
        /// </summary>
        private void CloseHndCPag()
        {
            if (m_HndCPag != null)
            {
                // Clearing the field lets GetHndCPag recreate the handle on its next call.
                m_HndCPag.Dispose();
                m_HndCPag = null;
            }
        }

        /// <summary>
        /// Destroi os membros COM e fecha a tabela
        /// </summary>
        private void CloseHndMExp()
        {
            if (m_HndMExp != null)
            {
                // Clearing the field lets GetHndMExp recreate the handle on its next call.
                m_HndMExp.Dispose();
                m_HndMExp = null;
            }
        }

        /// <summary>
        /// Chamado pelo destrutor do memre do objecto marca as varierveis needessárias
        /// como nulas de forma que o GC o possa tratar.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The owned handles are closed before the base class releases its own resources. All
            // three closers tolerate null, so repeated Dispose calls are harmless here.
            CloseHndTipoSituacao();
            CloseHndCPag();
            CloseHndMExp();
            base.Dispose(disposing);
        }
    }
}
