/*
 * Defines the schema of table TBL_Terc and two ways to work with its rows. A TBLTerc instance
 * holds one row in the Fields array: Init builds each slot with its SQL type, size and column
 * definition text, and the typed properties read and write those slots, cutting long strings
 * short. The nested Record does the same job over a row held by an IDataRecordEx, reading by
 * column ordinal and throwing on long strings instead. Both sides index through ECol, so ECol, the
 * Col names, the Init slots and MAX_COLUMNS must stay in step. RecordEx copies a Record into plain
 * fields and back, QryIDX supplies the secondary index statements, and UpdateDBToVersion alters
 * the table one database version at a time.
 */
using System;
using QUAVADEX.Util;
using System.Data;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// m_db, Fields, ErrMsg, AddParameters and QryCreateIDX come from TBLBase; this class fills
    /// them in for TBL_Terc.
    /// </summary>
    public class TBLTerc : TBLBase
    {
		/// <summary> Bits de Flags com os nomes da ficha do cliente </summary>
		public enum TFlags : short { CCorrenteXFilial = TerFlags.CtrlCCFil, Empresa = TerFlags.Empresa }

		/// <summary>
		/// Column names exactly as they appear in the SQL text built by Init, QryIDX and
		/// UpdateDBToVersion. Where the C# member name differs from the stored name, the string is
		/// what reaches the database.
		/// </summary>
		public class Col
		{
			/// <summary>
			/// Primary key column; Init marks its Field with IsPkey.
			/// </summary>
			public const string AI_Terc = "AI_Terc";
			public const string NrCli  = "NrCli";
			public const string NrFor = "NrFor";
			public const string NrFil = "NrFil";
			public const string Nome = "Nome";
			public const string Morada = "Morada";
			public const string Localid  = "Localid";
			public const string CPostal = "CPostal";
			public const string NIF = "NIF";
			public const string Telef = "Telef";
			public const string Telem = "Telem";
			public const string Email = "Email";
			public const string Latd  = "Latd";
			public const string Long  = "Long";
			public const string CPag = "CPag";
			/// <summary>
			/// The member is ModExp but the stored column is MExp, which is also the matching ECol
			/// name.
			/// </summary>
			public const string ModExp = "MExp";
			/// <summary>
			/// Descnt, Descnt1 and Descnt2 are stored in columns DescCom, DescCom1 and DescCom2.
			/// </summary>
			public const string Descnt  = "DescCom";
			public const string Descnt1  = "DescCom1";
			public const string Descnt2 = "DescCom2";
			public const string Obs = "Obs";
			public const string TpCli = "TpCli";
            public const string Flags = "Flags";
            public const string CliIsencIVA = "CliIsencIVA";
            public const string ForIsencIVA = "ForIsencIVA";
            public const string Situacao = "Situacao";
            public const string VndHabitual = "VndHabitual";
            public const string PrcVenda = "PrcVenda";
            public const string TpTerc = "TpTerc";
        }

        /// <summary>
        /// Each value is an array index into Fields and a column ordinal for Record, whose
        /// accessors call m_r[(int)ECol.X]. The row that Record wraps must therefore present its
        /// columns in exactly this order. For example, Nome is read at ordinal 4 and TpTerc at 27.
        /// </summary>
        public enum ECol : int
        {
            AI_Terc,
            NrCli,
            NrFor,
            NrFil,
            Nome,
            Morada,
            Localid,
            CPostal,
            NIF,
            Telef,
            Telem,
            Email,
            Latd,
            Long,
            CPag,
            MExp,
            /// <summary>
            /// Descnt sits at 16 while Descnt1 and Descnt2 sit at 25 and 26. The positions follow
            /// column order, not the grouping of related fields.
            /// </summary>
            Descnt,
            Obs,
            TpCli,
            /// <summary>
            /// From Flags onward the order matches the order in which UpdateDBToVersion adds
            /// columns: Flags, the two IVA texts, Situacao, VndHabitual and PrcVenda, the two extra
            /// discounts, then TpTerc. A new column belongs at the end.
            /// </summary>
            Flags,
            CliIsencIVA,
            ForIsencIVA,
            Situacao,
            VndHabitual,
            PrcVenda,
            Descnt1,
            Descnt2,
            TpTerc
        }

        /// <summary>
        /// Each member is a bit position, from 0 to 15, inside the 16-bit Flags column, not a mask.
        /// Record's bit helpers pass these positions to MUtil.GetBit and MUtil.SetBit. TFlags
        /// reuses the first two positions.
        /// </summary>
        public enum TerFlags : short
        {
            CtrlCCFil = 0,  // Bit(0) Controle de CC é efetuado ao nível da filial
            /// <summary>
            /// Position 1, read by Record.IsEmpresa and written by Record.SetIsEmpresa.
            /// </summary>
            Empresa,
            Reserva02,
            Reserva03,
            Reserva04,
            Reserva05,
            Reserva06,
            Reserva07,
            Reserva08,
            Reserva09,
            Reserva10,
            Reserva11,
            Reserva12,
            Reserva13,
            Reserva14,
            Reserva15
        }

        /// <summary>
        /// Passed to TBLBase together with NAME. It equals the number of ECol members, AI_Terc at 0
        /// through TpTerc at 27. Every ECol value is used as a Fields index, so adding a column
        /// means raising this count as well.
        /// </summary>
        private const int MAX_COLUMNS = 28;

        /// <summary>
        /// DECIMAL(15,5) is used for the three discount columns in Init and in versions V9 and V12.
        /// That allows 15 digits, 5 of them after the decimal point.
        /// </summary>
        public const byte PRECISION = 15;
        public const byte SCALE = 5;

        public const string NAME = "TBL_Terc";

        /// <summary>
        /// Each limit is used in four places: the NVARCHAR length and Field.Size in Init, the
        /// silent cut in the outer setters, the exception check in the Record setters, and the text
        /// from ERR_MSG.
        /// </summary>
        public const short MAXLEN_NOME = 64;
        public const short MAXLEN_MORADA = 64;
        public const short MAXLEN_LOCAL = 32;
        public const short MAXLEN_CODPOST = 60;
        public const short MAXLEN_NIF = 16;
        public const short MAXLEN_TELEF = 15;
        public const short MAXLEN_TELEM = 15;
        public const short MAXLEN_OBS = 64;
        public const short MAXLEN_EMAIL = 32;
        /// <summary>
        /// The two IVA limits also feed the V5 ALTER TABLE. A change here reaches new tables and
        /// that upgrade step, but not columns already created.
        /// </summary>
        public const short MAXLEN_CLIINSENCIVA = 32;
        public const short MAXLEN_FORNISENCIVA = 32;

        /// <summary>
        /// These evaluate to "PK_TBL_Terc", "IX_NIF", "IX_NrCliNrFil" and "IX_NrForNrFil".
        /// </summary>
        public const string IX_PK = "PK_" + NAME;
        public const string IX_NIF = "IX_" + Col.NIF;
        /// <summary>
        /// Index names for the composite keys that QryIDX creates: client number with NrFil, and
        /// supplier number with NrFil.
        /// </summary>
        public const string IX_NrCliNrFil = "IX_" + Col.NrCli + Col.NrFil;
        public const string IX_NrForNrFil = "IX_" + Col.NrFor + Col.NrFil;

        /// <summary>
        /// One code for each string length limit. ERR_MSG selects by member name, so the order here
        /// need not match the MAXLEN constants, for example EMAIL before OBS.
        /// </summary>
        public enum ERR : short
        {
            MAXLEN_NOME = 0,
            MAXLEN_MORADA,
            MAXLEN_LOCAL,
            MAXLEN_CODPOST,
            MAXLEN_NIF,
            MAXLEN_TELEF,
            MAXLEN_TELEM,
            MAXLEN_EMAIL,
            MAXLEN_OBS,
            MAXLEN_CLIINSENCIVA,
            MAXLEN_FORNISENCIVA
        }
        
        /**************************************************************************************************/
		
        public static string ERR_MSG(ERR code)
		{
			// Each case appends its limit to a fixed text. For example, ERR.MAXLEN_NOME yields the
			// name message ending in 64.
			switch(code)
			{
				case ERR.MAXLEN_NOME:	    return "O tamanho máximo do nome de cliente é " + MAXLEN_NOME;
				case ERR.MAXLEN_MORADA:     return "O tamanho máximo da morada co cliente é " + MAXLEN_MORADA;
  				case ERR.MAXLEN_LOCAL:      return "O tamanho máximo da localidade é " + MAXLEN_LOCAL;
  				case ERR.MAXLEN_CODPOST:    return "O tamanho máximo do código postal é " + MAXLEN_CODPOST;
				case ERR.MAXLEN_NIF:        return "O tamanho máximo do NIF e " + MAXLEN_NIF;
				case ERR.MAXLEN_TELEF:      return "O tamanho máximo do número de telefone é " + MAXLEN_TELEF;
				case ERR.MAXLEN_TELEM:      return "O tamanho máximo do número de telemovel é " + MAXLEN_TELEM;
				case ERR.MAXLEN_EMAIL:      return "O tamanho máximo do e-mail é " + MAXLEN_EMAIL;
                case ERR.MAXLEN_OBS:        return "O tamanho máximo da observação é " + MAXLEN_OBS;
                case ERR.MAXLEN_CLIINSENCIVA: return "O tamanho máximo da descrição isenção de IVA é " + MAXLEN_CLIINSENCIVA;
                case ERR.MAXLEN_FORNISENCIVA: return "O tamanho máximo da isenção de imposto é " + MAXLEN_FORNISENCIVA;
            }
			// Reached only for a value outside the eleven named codes, such as (ERR)11 cast from a
			// number.
			throw new ArgumentException("Código de erro indefinido.");
		}
		
		/**************************************************************************************************/

		public TBLTerc() : base(NAME, MAX_COLUMNS)
		{
		}

		/// <summary>
		/// This overload runs Init at once. The parameterless constructor does not, so Init must
		/// run before any property is used, since the properties read the slots Init fills.
		/// </summary>
		public TBLTerc(BD_Base db) : base(NAME, MAX_COLUMNS)
		{
			// Init also stores db in m_db, which UpdateDBToVersion needs.
			Init(db);
		}
		
		/**************************************************************************************************/

		public override void Init(BD_Base db)
		{
			// Kept for UpdateDBToVersion, which runs its ALTER statements through
			// m_db.ExecNonQuery.
			m_db = db;
			Field fld;
            // The second argument joins table and column name, for example "TBL_TercAI_Terc". Each
            // block sets the Field's properties and then stores it at its ECol slot.
            fld = new Field(Col.AI_Terc, NAME + Col.AI_Terc, SqlDbType.BigInt);
			fld.IsPkey = true;
			// The definition text here becomes "AI_Terc BIGINT NOT NULL".
			fld.ExtensiveType = String.Format("{0} BIGINT NOT NULL", Col.AI_Terc);
			Fields[(int)ECol.AI_Terc] = fld;
			
			// Numeric columns are NOT NULL with a quoted default of '0', for example "NrCli BIGINT
			// NOT NULL DEFAULT '0'".
			fld = new Field(Col.NrCli, NAME + Col.NrCli, SqlDbType.BigInt);
			fld.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Col.NrCli);
			Fields[(int)ECol.NrCli]= fld;
			
			fld = new Field(Col.NrFor, NAME + Col.NrFor, SqlDbType.BigInt);
			fld.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Col.NrFor);
			Fields[(int)ECol.NrFor] = fld;
			
			fld = new Field(Col.NrFil, NAME + Col.NrFil, SqlDbType.SmallInt);
			fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.NrFil);
			Fields[(int)ECol.NrFil] = fld;
			
			// Size is set before the Format call because the call reads fld.Size, giving "Nome
			// NVARCHAR(64)". Text columns carry no NOT NULL, so they may hold NULL, which Record
			// reads as String.Empty.
			fld = new Field(Col.Nome, NAME + Col.Nome, SqlDbType.NVarChar);
			fld.Size = MAXLEN_NOME;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Nome, fld.Size);
			Fields[(int)ECol.Nome] = fld;
			
			fld = new Field(Col.Morada, NAME + Col.Morada, SqlDbType.NVarChar);
			fld.Size = MAXLEN_MORADA;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Morada, fld.Size);
			Fields[(int)ECol.Morada] = fld;
            
            fld = new Field(Col.Localid, NAME + Col.Localid, SqlDbType.NVarChar);
			fld.Size = MAXLEN_LOCAL;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Localid, fld.Size);
			Fields[(int)ECol.Localid] = fld;
			                   
			fld = new Field(Col.CPostal, NAME + Col.CPostal, SqlDbType.NVarChar);
			fld.Size = MAXLEN_CODPOST;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.CPostal, fld.Size);
			Fields[(int)ECol.CPostal] = fld;
			
			fld = new Field(Col.NIF, NAME + Col.NIF, SqlDbType.NVarChar);
            // NIF is the only Field marked IsIdx; QryIDX also builds IX_NIF on this column.
            fld.IsIdx = true;
			fld.Size = MAXLEN_NIF;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.NIF, fld.Size);
			Fields[(int)ECol.NIF] = fld;
			
			fld = new Field(Col.Telef, NAME + Col.Telef, SqlDbType.NVarChar);
			fld.Size = MAXLEN_TELEF;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Telef, fld.Size);
			Fields[(int)ECol.Telef] = fld;
			
			fld = new Field(Col.Telem, NAME + Col.Telem, SqlDbType.NVarChar);
			fld.Size = MAXLEN_TELEM;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Telem, fld.Size);
			Fields[(int)ECol.Telem] = fld;
			
			fld = new Field(Col.Email, NAME + Col.Email, SqlDbType.NVarChar);
			fld.Size = MAXLEN_EMAIL;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Email, fld.Size);
			Fields[(int)ECol.Email] = fld;
			
			// Latd and Long are integers stored as BIGINT with default 0.
			fld = new Field(Col.Latd, NAME + Col.Latd, SqlDbType.BigInt);
			fld.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Col.Latd);
			Fields[(int)ECol.Latd] = fld;
			
			fld = new Field(Col.Long, NAME + Col.Long, SqlDbType.BigInt);
			fld.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Col.Long);
			Fields[(int)ECol.Long] = fld;
			
			fld = new Field(Col.CPag, NAME + Col.CPag, SqlDbType.SmallInt);
			fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.CPag);
			Fields[(int)ECol.CPag] = fld;
			
			// The column text comes from Col.ModExp ("MExp"), while the slot is ECol.MExp.
			fld = new Field(Col.ModExp, NAME + Col.ModExp, SqlDbType.SmallInt);
			fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.ModExp);
			Fields[(int)ECol.MExp] = fld;
			
			// Produces "DescCom DECIMAL(15,5) NOT NULL DEFAULT '0'".
			fld = new Field(Col.Descnt, NAME + Col.Descnt, SqlDbType.Decimal);
			fld.Precision = PRECISION;
			fld.Scale = SCALE;
			fld.ExtensiveType = String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Col.Descnt, fld.Precision, fld.Scale);
			Fields[(int)ECol.Descnt] = fld;
			
			fld = new Field(Col.Obs, NAME + Col.Obs, SqlDbType.NVarChar);
			fld.Size = MAXLEN_OBS;
			fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.Obs, fld.Size);
			Fields[(int)ECol.Obs] = fld;
			
			fld = new Field(Col.TpCli, NAME + Col.TpCli, SqlDbType.SmallInt);
			fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.TpCli);
			Fields[(int)ECol.TpCli] = fld;

            fld = new Field(Col.Flags, NAME + Col.Flags, SqlDbType.SmallInt);
            fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.Flags);
            Fields[(int)ECol.Flags] = fld;

            fld = new Field(Col.CliIsencIVA, NAME + Col.CliIsencIVA, SqlDbType.NVarChar);
            fld.Size = MAXLEN_CLIINSENCIVA;
            fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.CliIsencIVA, fld.Size);
            Fields[(int)ECol.CliIsencIVA] = fld;

            fld = new Field(Col.ForIsencIVA, NAME + Col.ForIsencIVA, SqlDbType.NVarChar);
            fld.Size = MAXLEN_FORNISENCIVA;
            fld.ExtensiveType = String.Format("{0} NVARCHAR({1})", Col.ForIsencIVA, fld.Size);
            Fields[(int)ECol.ForIsencIVA] = fld;
			
			fld = new Field(Col.Situacao, NAME + Col.Situacao, SqlDbType.SmallInt);
			fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.Situacao);
			Fields[(int)ECol.Situacao] = fld;

            fld = new Field(Col.VndHabitual, NAME + Col.VndHabitual, SqlDbType.Int);
            fld.ExtensiveType = String.Format("{0} INT NOT NULL DEFAULT '0'", Col.VndHabitual);
            Fields[(int)ECol.VndHabitual] = fld;

            fld = new Field(Col.PrcVenda, NAME + Col.PrcVenda, SqlDbType.SmallInt);
            // The default of -1 matches the PrcVenda value that ResetFields assigns.
            fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '-1'", Col.PrcVenda);
            Fields[(int)ECol.PrcVenda] = fld;

            fld = new Field(Col.Descnt1, NAME + Col.Descnt1, SqlDbType.Decimal);
            fld.Precision = PRECISION;
            fld.Scale = SCALE;
            fld.ExtensiveType = String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Col.Descnt1, fld.Precision, fld.Scale);
            Fields[(int)ECol.Descnt1] = fld;

            fld = new Field(Col.Descnt2, NAME + Col.Descnt2, SqlDbType.Decimal);
            fld.Precision = PRECISION;
            fld.Scale = SCALE;
            fld.ExtensiveType = String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Col.Descnt2, fld.Precision, fld.Scale);
            Fields[(int)ECol.Descnt2] = fld;

            fld = new Field(Col.TpTerc, NAME + Col.TpTerc, SqlDbType.SmallInt);
            fld.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Col.TpTerc);
            Fields[(int)ECol.TpTerc] = fld;

            // Both calls come after every slot is filled. ResetFields writes through the typed
            // properties, which index Fields, so an unfilled slot would fail there.
            AddParameters();
			ResetFields();
		}

		/**************************************************************************************************/

        public override void ResetFields()
        {
            // Assigning through the typed properties boxes each value as exactly the type its
            // getter later unboxes: long, short, int or decimal.
            AI_Terc = 0;
            NrCli = 0;
            NrFor = 0;
            NrFil = 0;
            // Strings start empty rather than null, because the string setters read value.Length
            // and callers may do the same.
            Nome = String.Empty;
            Morada = String.Empty;
            Localid = String.Empty;
            CPostal = String.Empty;
            NIF = String.Empty;
            Telef = String.Empty;
            Telem = String.Empty;
            Email = String.Empty;
            Latd = 0;
            Long = 0;
            CPag = 0;
            MExp = 0;
            Descnt = 0;
            Descnt1 = 0;
            Descnt2 = 0;
            Obs = String.Empty;
            TpCli = 0;
            Flags = 0;
            CliIsencIVA = String.Empty;
            FornIsencIVA = String.Empty;
            Situacao = 0;
            VndHabitual = 0;
            // -1 rather than 0, matching the column default in Init.
            PrcVenda = -1;
            TpTerc = 0;
        }
        
		/**************************************************************************************************/

        public long AI_Terc
        {
			// The getter unboxes with an exact type. A Value boxed as another type, such as an int
			// where a long is expected, or DBNull, throws InvalidCastException. Anything that
			// writes Field.Value directly must box the matching type.
			get{ return (long)Fields[(int)ECol.AI_Terc].Value; }
			set{ Fields[(int)ECol.AI_Terc].Value = value; }
		}

		public long NrCli
        {
			get{ return (long)Fields[(int)ECol.NrCli].Value; }
			set{ Fields[(int)ECol.NrCli].Value = value; }
		}
		
		public long NrFor
        {
			get{ return (long)Fields[(int)ECol.NrFor].Value; }
			set{ Fields[(int)ECol.NrFor].Value = value; }
		}
		
		public short NrFil
        {
			get{ return (short)Fields[(int)ECol.NrFil].Value; }
			set{ Fields[(int)ECol.NrFil].Value = value; }
		}

		public string Nome
        {
			get{ return (string)Fields[(int)ECol.Nome].Value; }
			// A longer value is cut silently; for example, a 70-character name keeps its first 64
			// characters. The value must not be null, because Length is read before anything else.
			set{ if(value.Length>MAXLEN_NOME) {value=value.Substring(0,MAXLEN_NOME);} Fields[(int)ECol.Nome].Value = value; }
		}
		
		public string Morada
        {
            get
            {
                return (string)Fields[(int)ECol.Morada].Value;
            }
			// Same silent cut, at 64 characters.
			set{ if(value.Length>MAXLEN_MORADA) {value=value.Substring(0,MAXLEN_MORADA);} Fields[(int)ECol.Morada].Value = value; }
		}
		
		public string Localid
        {
			get{ return (string)Fields[(int)ECol.Localid].Value; }
			set{ if(value.Length>MAXLEN_LOCAL) {value=value.Substring(0,MAXLEN_LOCAL);} Fields[(int)ECol.Localid].Value = value; }
		}


		public string CPostal
        {
			get{ return (string)Fields[(int)ECol.CPostal].Value; }
			// The limit here is 60 characters, taken from MAXLEN_CODPOST.
			set{ if(value.Length>MAXLEN_CODPOST) {value=value.Substring(0,MAXLEN_CODPOST);} Fields[(int)ECol.CPostal].Value = value; }
		}

		public string NIF
        {
			get{ return (string)Fields[(int)ECol.NIF].Value; }
			// NIF is cut at 16 characters. Two inputs that share their first 16 characters become
			// equal, and IX_NIF then indexes them together.
			set{ if(value.Length>MAXLEN_NIF) {value=value.Substring(0,MAXLEN_NIF);} Fields[(int)ECol.NIF].Value = value; }
		}
		
		public string Telef
        {
			get{ return (string)Fields[(int)ECol.Telef].Value; }
			set{ if(value.Length>MAXLEN_TELEF) {value=value.Substring(0,MAXLEN_TELEF);} Fields[(int)ECol.Telef].Value = value; }
		}
		
		public string Telem
        {
			get{ return (string)Fields[(int)ECol.Telem].Value; }
			set{ if(value.Length>MAXLEN_TELEM) {value=value.Substring(0,MAXLEN_TELEM);} Fields[(int)ECol.Telem].Value = value; }
		}
		
		public string Email
        {
			get{ return (string)Fields[(int)ECol.Email].Value; }
			set{ if(value.Length>MAXLEN_EMAIL) {value=value.Substring(0,MAXLEN_EMAIL);} Fields[(int)ECol.Email].Value = value; }
		}
		
		/// <summary>
		/// Read and written as a raw long with no scaling in this class.
		/// </summary>
		public long Latd {
			get{ return (long)Fields[(int)ECol.Latd].Value; }
			set{ Fields[(int)ECol.Latd].Value = value; }
		}
		
		public long Long
        {
			get{ return (long)Fields[(int)ECol.Long].Value; }
			set{ Fields[(int)ECol.Long].Value = value; }
		}
		
		public short CPag
        {
			get{ return (short)Fields[(int)ECol.CPag].Value; }
			set{ Fields[(int)ECol.CPag].Value = value; }
		}
		
		public short MExp
        {
			get{ return (short)Fields[(int)ECol.MExp].Value; }
			set{ Fields[(int)ECol.MExp].Value = value; }
		}
		
        /// <summary>
        /// Values pass through Util.convert.RoundX with 2 both when stored and when read, while the
        /// column itself keeps scale 5.
        /// </summary>
        public decimal Descnt
        {
		    get { return Util.convert.RoundX((decimal)Fields[(int)ECol.Descnt].Value, 2); }
		    set { Fields[(int)ECol.Descnt].Value = Util.convert.RoundX(value, 2); }
		}

        public decimal Descnt1
        {
            get { return Util.convert.RoundX((decimal)Fields[(int)ECol.Descnt1].Value, 2); }
            set { Fields[(int)ECol.Descnt1].Value = Util.convert.RoundX(value, 2); }
        }

        public decimal Descnt2
        {
            get { return Util.convert.RoundX((decimal)Fields[(int)ECol.Descnt2].Value, 2); }
            set { Fields[(int)ECol.Descnt2].Value = Util.convert.RoundX(value, 2); }
        }

        /// <summary>
        /// Derived, not stored, and it has no ECol slot. It passes the three rounded discounts to
        /// DocLan.DescComposto.
        /// </summary>
        public decimal DescontoTotal
        {
            get { return DocLan.DescComposto(Descnt, Descnt1, Descnt2); }
        }

		public string Obs
        {
			get{ return (string)Fields[(int)ECol.Obs].Value; }
			set{ if(value.Length>MAXLEN_OBS) {value=value.Substring(0,MAXLEN_OBS);} Fields[(int)ECol.Obs].Value = value; }
		}
		
		public short TpCli
        {
			get{ return (short)Fields[(int)ECol.TpCli].Value; }
			set{ Fields[(int)ECol.TpCli].Value = value; }
		}

		/// <summary>
		/// Raw 16-bit flag word. The bit helpers exist only on Record.
		/// </summary>
		public short Flags
		{
            get { return (short)Fields[(int)ECol.Flags].Value; }
            set { Fields[(int)ECol.Flags].Value = value; }
		}

        public string CliIsencIVA
        {
            get { return (string)Fields[(int)ECol.CliIsencIVA].Value; }
            set { if(value.Length>MAXLEN_CLIINSENCIVA) {value=value.Substring(0,MAXLEN_CLIINSENCIVA);} Fields[(int)ECol.CliIsencIVA].Value = value; }
        }

        /// <summary>
        /// The property is named FornIsencIVA, but it uses slot ECol.ForIsencIVA and column
        /// ForIsencIVA.
        /// </summary>
        public string FornIsencIVA
        {
            get { return (string)Fields[(int)ECol.ForIsencIVA].Value; }
            set { if(value.Length>MAXLEN_FORNISENCIVA) {value=value.Substring(0,MAXLEN_FORNISENCIVA);} Fields[(int)ECol.ForIsencIVA].Value = value; }
        }

        public short Situacao
        {
            get { return (short)Fields[(int)ECol.Situacao].Value; }
            set { Fields[(int)ECol.Situacao].Value = value; }
        }

        /// <summary>
        /// The only 32-bit integer column; its getter unboxes int.
        /// </summary>
        public int VndHabitual
        {
            get { return (int)Fields[(int)ECol.VndHabitual].Value; }
            set { Fields[(int)ECol.VndHabitual].Value = value; }
        }

        /// <summary>
        /// Reset to -1 by ResetFields; otherwise the stored short is passed through unchanged.
        /// </summary>
        public short PrcVenda
        {
            get { return (short)Fields[(int)ECol.PrcVenda].Value; }
            set { Fields[(int)ECol.PrcVenda].Value = value; }
        }

        public short TpTerc
        {
            get { return (short)Fields[(int)ECol.TpTerc].Value; }
            set { Fields[(int)ECol.TpTerc].Value = value; }
        }

        /**************************************************************************************************/

        public struct RecordEx
        {
            /// <summary>
            /// Plain value copy of one row, detached from any reader. Each field mirrors a Record
            /// property, except that ForIsencIVA carries Record.FornIsencIVA.
            /// </summary>
            public long AI_Terc;
            public long NrCli;
            public long NrFor;
            public short NrFil;
            public string Nome;
            public string Morada;
            public string Localid;
            public string CPostal;
            public string NIF;
            public string Telef;
            public string Telem;
            public string Email;
            public long Latd;
            public long Long;
            public short CPag;
            public short MExp;
            public decimal Descnt;
            public string Obs;
            public short TpCli;
            public short Flags;
            public string CliIsencIVA;
            public string ForIsencIVA;
            public short Situacao;
            public int VndHabitual;
            public short PrcVenda;
            public decimal Descnt1;
            public decimal Descnt2;
            public short TpTerc;

            /// <summary>
            /// Reads through the Record getters, so DBNull arrives as 0 or String.Empty and the
            /// discounts arrive already passed through RoundX. r must not be null.
            /// </summary>
            public RecordEx(Record r)
            {
                AI_Terc = r.AI_Terc;
                NrCli = r.NrCli;
                NrFor = r.NrFor;
                NrFil = r.NrFil;
                Nome = r.Nome;
                Morada = r.Morada;
                Localid = r.Localid;
                CPostal = r.CPostal;
                NIF = r.NIF;
                Telef = r.Telef;
                Telem = r.Telem;
                Email = r.Email;
                Latd = r.Latd;
                Long = r.Long;
                CPag = r.CPag;
                MExp = r.MExp;
                Descnt = r.Descnt;
                Descnt1 = r.Descnt1;
                Descnt2 = r.Descnt2;
                Obs = r.Obs;
                TpCli = r.TpCli;
                Flags = r.Flags;
                CliIsencIVA = r.CliIsencIVA;
                ForIsencIVA = r.FornIsencIVA;
                Situacao = r.Situacao;
                VndHabitual = r.VndHabitual;
                PrcVenda = r.PrcVenda;
                TpTerc = r.TpTerc;
            }

            /// <summary>
            /// Writes back through the Record setters. A string over its limit throws
            /// ArgumentOutOfRangeException there, and the fields written before that point stay
            /// changed in the wrapped row.
            /// </summary>
            public void GetData(Record r)
            {
                r.AI_Terc = AI_Terc;
                r.NrCli = NrCli;
                r.NrFor = NrFor;
                r.NrFil = NrFil;
                // A null string, for example from default(RecordEx), is stored as String.Empty. A
                // default struct therefore writes empty strings and zeros, including 0 for
                // PrcVenda.
                r.Nome = Nome ?? String.Empty;
                r.Morada = Morada ?? String.Empty;
                r.Localid = Localid ?? String.Empty;
                r.CPostal = CPostal ?? String.Empty;
                r.NIF = NIF ?? String.Empty;
                r.Telef = Telef ?? String.Empty;
                r.Telem = Telem ?? String.Empty;
                r.Email = Email ?? String.Empty;
                r.Latd = Latd;
                r.Long = Long;
                r.CPag = CPag;
                r.MExp = MExp;
                // The Record setter rounds the discounts again before storing them.
                r.Descnt = Descnt;
                r.Descnt1 = Descnt1;
                r.Descnt2 = Descnt2;
                r.Obs = Obs ?? String.Empty;
                r.TpCli = TpCli;
                r.Flags = Flags;
                r.CliIsencIVA = CliIsencIVA ?? String.Empty;
                r.FornIsencIVA = ForIsencIVA ?? String.Empty;
                r.Situacao = Situacao;
                r.VndHabitual = VndHabitual;
                r.PrcVenda = PrcVenda;
                r.TpTerc = TpTerc;
            }
        }

        /**************************************************************************************************/

        public class Record : IRecord
        {
            /// <summary>
            /// The wrapped row; every accessor reads or writes it by ECol ordinal.
            /// </summary>
            private IDataRecordEx m_r = null;

            /// <summary>
            /// Keeps the reference passed in, so reads and writes act on that row object itself.
            /// </summary>
            public Record(IDataRecordEx r) { m_r = r; }

            /// <summary>
            /// Reads Flags through its getter, where DBNull counts as 0, and tests bit position 0.
            /// </summary>
            public bool HasCCFilial() { return Util.MUtil.GetBit((ulong)Flags, (ushort)TerFlags.CtrlCCFil); }

            public bool IsEmpresa() { return Util.MUtil.GetBit((ulong)Flags, (ushort)TerFlags.Empresa); }

            /// <summary>
            /// In the default unchecked context, casting a negative short to ulong extends the
            /// sign, and casting back keeps the low 16 bits. Bit 15 therefore survives the round
            /// trip. Only the chosen position is passed to SetBit; the rest of the word travels in
            /// tmp.
            /// </summary>
            public void SetHasCCFilial(bool on) { ulong tmp = (ulong)Flags; Util.MUtil.SetBit(ref tmp, (ushort)TerFlags.CtrlCCFil, on); Flags = (short)tmp; }
            
            public void SetIsEmpresa(bool on) { ulong tmp = (ulong)Flags; Util.MUtil.SetBit(ref tmp, (ushort)TerFlags.Empresa, on); Flags = (short)tmp; }

            public long AI_Terc
            {
                // DBNull yields 0. Convert.ToInt64 accepts any convertible numeric type the reader
                // returns, unlike the exact unboxing done by the outer class.
                get { object o = m_r[(int)ECol.AI_Terc]; if (o != DBNull.Value) return Convert.ToInt64(o); return 0; }
                set { m_r.SetValue((int)ECol.AI_Terc, value); }
            }

            public long NrCli
            {
                get { object o = m_r[(int)ECol.NrCli]; if (o != DBNull.Value) return Convert.ToInt64(o); return 0; }
                set { m_r.SetValue((int)ECol.NrCli, value); }
            }

            public long NrFor
            {
                get { object o = m_r[(int)ECol.NrFor]; if (o != DBNull.Value) return Convert.ToInt64(o); return 0; }
                set { m_r.SetValue((int)ECol.NrFor, value); }
            }

            public short NrFil
            {
                get { object o = m_r[(int)ECol.NrFil]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.NrFil, value); }
            }

            public string Nome
            {
                get { object o = m_r[(int)ECol.Nome]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                // A null value skips the check and reaches SetValue as it is. An over-length value
                // throws rather than being cut. The ERR_MSG text is the single string argument,
                // which this exception type takes as ParamName.
                set { if (value != null && value.Length > MAXLEN_NOME) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_NOME)); } m_r.SetValue((int)ECol.Nome, value); }
            }

            public string Morada
            {
                get { object o = m_r[(int)ECol.Morada]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_MORADA) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_MORADA)); } m_r.SetValue((int)ECol.Morada, value); }
            }

            public string Localid
            {
                get { object o = m_r[(int)ECol.Localid]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_LOCAL) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_LOCAL)); } m_r.SetValue((int)ECol.Localid, value); }
            }


            public string CPostal
            {
                get { object o = m_r[(int)ECol.CPostal]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_CODPOST) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_CODPOST)); } m_r.SetValue((int)ECol.CPostal, value); }
            }

            public string NIF
            {
                get { object o = m_r[(int)ECol.NIF]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                // NIF values longer than 16 characters are rejected here, whereas the outer NIF
                // setter cuts them.
                set { if (value != null && value.Length > MAXLEN_NIF) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_NIF)); } m_r.SetValue((int)ECol.NIF, value); }
            }

            public string Telef
            {
                get { object o = m_r[(int)ECol.Telef]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_TELEF) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_TELEF)); } m_r.SetValue((int)ECol.Telef, value); }
            }

            public string Telem
            {
                get { object o = m_r[(int)ECol.Telem]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_TELEM) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_TELEM)); } m_r.SetValue((int)ECol.Telem, value); }
            }

            public string Email
            {
                get { object o = m_r[(int)ECol.Email]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_EMAIL) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_EMAIL)); } m_r.SetValue((int)ECol.Email, value); }
            }

            public long Latd
            {
                get { object o = m_r[(int)ECol.Latd]; if (o != DBNull.Value) return Convert.ToInt64(o); return 0; }
                set { m_r.SetValue((int)ECol.Latd, value); }
            }

            public long Long
            {
                get { object o = m_r[(int)ECol.Long]; if (o != DBNull.Value) return Convert.ToInt64(o); return 0; }
                set { m_r.SetValue((int)ECol.Long, value); }
            }

            public short CPag
            {
                get { object o = m_r[(int)ECol.CPag]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.CPag, value); }
            }

            public short MExp
            {
                get { object o = m_r[(int)ECol.MExp]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.MExp, value); }
            }

            public decimal Descnt
            {
                // Unlike the integer getters, this one unboxes with (decimal). The reader must
                // hand back a boxed decimal, or an InvalidCastException follows. The value then
                // passes through RoundX with 2.
                get { object o = m_r[(int)ECol.Descnt]; if (o != DBNull.Value) return Util.convert.RoundX((decimal)o, 2); return 0; }
                set { m_r.SetValue((int)ECol.Descnt, Util.convert.RoundX(value, 2)); }
            }

            public decimal Descnt1
            {
                get { object o = m_r[(int)ECol.Descnt1]; if (o != DBNull.Value) return Util.convert.RoundX((decimal)o, 2); return 0; }
                set { m_r.SetValue((int)ECol.Descnt1, Util.convert.RoundX(value, 2)); }
            }

            public decimal Descnt2
            {
                get { object o = m_r[(int)ECol.Descnt2]; if (o != DBNull.Value) return Util.convert.RoundX((decimal)o, 2); return 0; }
                set { m_r.SetValue((int)ECol.Descnt2, Util.convert.RoundX(value, 2)); }
            }

            /// <summary>
            /// Computed from the three discount getters, so DBNull discounts enter DescComposto as
            /// 0.
            /// </summary>
            public decimal DescontoTotal
            {
                get { return DocLan.DescComposto(Descnt, Descnt1, Descnt2); }
            }

            public string Obs
            {
                get { object o = m_r[(int)ECol.Obs]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_OBS) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_OBS)); } m_r.SetValue((int)ECol.Obs, value); }
            }

            public short TpCli
            {
                get { object o = m_r[(int)ECol.TpCli]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.TpCli, value); }
            }

            /// <summary>
            /// When the column is DBNull this returns 0, so HasCCFilial and IsEmpresa both report
            /// false.
            /// </summary>
            public short Flags
            {
                get { object o = m_r[(int)ECol.Flags]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                // SetHasCCFilial and SetIsEmpresa also end here, writing the whole word back.
                set { m_r.SetValue((int)ECol.Flags, value); }
            }

            public string CliIsencIVA
            {
                get { object o = m_r[(int)ECol.CliIsencIVA]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_CLIINSENCIVA) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_CLIINSENCIVA)); } m_r.SetValue((int)ECol.CliIsencIVA, value); }
            }

            public string FornIsencIVA
            {
                get { object o = m_r[(int)ECol.ForIsencIVA]; if (o != DBNull.Value) return Convert.ToString(o); return String.Empty; }
                set { if (value != null && value.Length > MAXLEN_FORNISENCIVA) { throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_FORNISENCIVA)); } m_r.SetValue((int)ECol.ForIsencIVA, value); }
            }

            public short Situacao
            {
                get { object o = m_r[(int)ECol.Situacao]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.Situacao, value); }
            }

            public int VndHabitual
            {
                get { object o = m_r[(int)ECol.VndHabitual]; if (o != DBNull.Value) return Convert.ToInt32(o); return 0; }
                set { m_r.SetValue((int)ECol.VndHabitual, value); }
            }

            public short PrcVenda
            {
                // DBNull yields 0 here, as for the other numeric columns.
                get { object o = m_r[(int)ECol.PrcVenda]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.PrcVenda, value); }
            }

            public short TpTerc
            {
                get { object o = m_r[(int)ECol.TpTerc]; if (o != DBNull.Value) return Convert.ToInt16(o); return 0; }
                set { m_r.SetValue((int)ECol.TpTerc, value); }
            }

            /// <summary>
            /// These checks compare only the accao argument with a TBLCondPag.TGestFin value and
            /// read nothing from the row. The caller decides which value to pass.
            /// </summary>
            public bool IsNormal(short accao) { return accao == (int)TBLCondPag.TGestFin.Normal; }

            public bool IsRegistoInativo(short accao) { return accao == (int)TBLCondPag.TGestFin.RegInativo; }

            public bool IsPlafondConfirmado(short accao) { return accao == (int)TBLCondPag.TGestFin.PConfirmado; }

            /// <summary>
            /// For example, this returns true only when accao equals the TGestFin.PRigoroso value.
            /// </summary>
            public bool IsPlafondRigoroso(short accao) { return accao == (int)TBLCondPag.TGestFin.PRigoroso; }

            public bool IsContaConfirmada(short accao) { return accao == (int)TBLCondPag.TGestFin.CConfirmada; }

            public bool IsContaEmAlerta(short accao) { return accao == (int)TBLCondPag.TGestFin.CEmAlerta; }

            public bool IsContaCortada(short accao) { return accao == (int)TBLCondPag.TGestFin.CCortada; }

            /// <summary>
            /// The last of the eight comparisons. Each one matches exactly one TGestFin member, so
            /// at most one of them is true for a given accao.
            /// </summary>
            public bool IsContaEmContencioso(short accao) { return accao == (int)TBLCondPag.TGestFin.CContencioso; }
        }

		/**************************************************************************************************/

		protected override string[] QryIDX()
		{
 			// Three statements built by QryCreateIDX, each passed false as its second argument.
 			// The composite keys list NrCli or NrFor before NrFil, so a lookup on the number alone
 			// can also use them. The primary key is not created here; it comes from the IsPkey
 			// mark set in Init.
 			return new string[]{
									QryCreateIDX(IX_NrCliNrFil, false, new string[]{Col.NrCli, Col.NrFil}),
									QryCreateIDX(IX_NrForNrFil, false, new string[]{Col.NrFor, Col.NrFil}),
									QryCreateIDX(IX_NIF, false, new string[]{Col.NIF}),
                               };
		}

		/**************************************************************************************************/

        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            // Every case assigns ret before reading it, so the -1 is never tested.
            int ret = -1;
            string qry = null;

            // Each case applies the steps for one version only. Any version without a case runs
            // nothing and falls through to return true.
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V3:
                    //----------------------------------------------------------
                    // ADIÇÃO DE COLUNA Flags NA TBL_TERC 
                    //----------------------------------------------------------           
                    qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} {3} {4};",
                        NAME, Col.Flags, "SMALLINT", "NOT NULL", "DEFAULT '0'");
                    // A result other than RET_SUCCESS copies m_db.ErrMsg into ErrMsg and makes the
                    // method return false.
                    ret = m_db.ExecNonQuery(qry);
                    if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                    return ret == BD_Base.RET_SUCCESS;

                case CtrlDbVersion.DB_VERSION.V5:
                    //-------------------------------------------------------------
                    // MANTIS: 16601  ADIÇÃO DE DOIS campos para descrição
                    // das isenções de IVA de cliente e fornecedor   
                    //-------------------------------------------------------------
                    qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2}({3});",
                        NAME, Col.CliIsencIVA, "NVARCHAR", MAXLEN_CLIINSENCIVA);
                    // The two IVA columns are nullable NVARCHAR(32). Rows that exist at this point
                    // get NULL, which the Record getters read as String.Empty.
                    ret = m_db.ExecNonQuery(qry);
                    // The second ALTER runs only after the first succeeds. On failure ErrMsg comes
                    // from whichever statement failed.
                    if (ret == BD_Base.RET_SUCCESS)
                    {
                        qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2}({3});",
                            NAME, Col.ForIsencIVA, "NVARCHAR", MAXLEN_FORNISENCIVA);
                        ret = m_db.ExecNonQuery(qry);
                    }
                    if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                    return ret == BD_Base.RET_SUCCESS;

                case CtrlDbVersion.DB_VERSION.V7:
                    //------------------------------------------------------------      
                    // Módulo de Gestão Financeira
                    //
                    // Na TBLTerc criar coluna Situacao
                    //------------------------------------------------------------
                    qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} {3} {4};",
                      NAME, Col.Situacao, "SMALLINT", "NOT NULL", "DEFAULT '0'");
                    // NOT NULL with DEFAULT '0' fills Situacao with 0 in the rows already present.
                    ret = m_db.ExecNonQuery(qry);
                    if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                    return ret == BD_Base.RET_SUCCESS;

                case CtrlDbVersion.DB_VERSION.V9:
                    //
                    // MANTIS 49880  
                    // Assim sendo altere o DescCom da tabela de Clientes para ter precisão de 15,5
                    //
                    qry = String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2}({3},{4}) {5};",
                        NAME, Col.Descnt, "DECIMAL", PRECISION, SCALE, "NOT NULL");
                    // The type change and the default are two statements. The default is set only
                    // after the column has been re-declared as DECIMAL(15,5) NOT NULL.
                    ret = m_db.ExecNonQuery(qry);
                    if (ret == BD_Base.RET_SUCCESS)
                    {
                        qry = String.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, Col.Descnt);
                        ret = m_db.ExecNonQuery(qry);
                    }
                    if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                    return ret == BD_Base.RET_SUCCESS;

                case CtrlDbVersion.DB_VERSION.V11:                    
                    {
                        qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} NOT NULL DEFAULT '0';",
                            NAME, Col.VndHabitual, "INT");
                        // Adds VndHabitual and then PrcVenda, each NOT NULL with default '0'.
                        // PrcVenda is added only if VndHabitual succeeded.
                        ret = m_db.ExecNonQuery(qry);
                        if (ret == BD_Base.RET_SUCCESS)
                        {
                            qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} NOT NULL DEFAULT '0';",
                                NAME, Col.PrcVenda, "SMALLINT");
                            ret = m_db.ExecNonQuery(qry);
                        }
                        if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                        return ret == BD_Base.RET_SUCCESS;
                    }

                case CtrlDbVersion.DB_VERSION.V12:
                    {
                        // Descnt1 and Descnt2 take the same DECIMAL(15,5) NOT NULL DEFAULT '0'
                        // definition as Descnt.
                        qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2}({3},{4}) {5};",
                            NAME, Col.Descnt1, "DECIMAL", PRECISION, SCALE, "NOT NULL DEFAULT '0'");
                        ret = m_db.ExecNonQuery(qry);
                        if (ret == BD_Base.RET_SUCCESS)
                        {
                            qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2}({3},{4}) {5};",
                                NAME, Col.Descnt2, "DECIMAL", PRECISION, SCALE, "NOT NULL DEFAULT '0'");                                
                            ret = m_db.ExecNonQuery(qry);
                        }
                        if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                        return ret == BD_Base.RET_SUCCESS;
                    }
                case CtrlDbVersion.DB_VERSION.V13:
                    // 
                    // Mantis 63718  
                    // Correção do Default do Vendedor Habitual
                    //
                    qry = String.Format("ALTER TABLE {0} ALTER COLUMN {1} DROP DEFAULT;",
                      NAME, Col.VndHabitual);
                    // Three chained steps: drop the default, re-declare the column as INT NOT
                    // NULL, then set the default back to '0'. Each runs only after the one before
                    // succeeds. Statements that already ran are not undone here, so a failure at
                    // the second step leaves the column without a default.
                    ret = m_db.ExecNonQuery(qry);
                    if (ret == BD_Base.RET_SUCCESS)
                    {
                        qry = String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2} {3};",
                          NAME, Col.VndHabitual, "INT", "NOT NULL");
                        ret = m_db.ExecNonQuery(qry);
                    }
                    if (ret == BD_Base.RET_SUCCESS)
                    {                       
                        qry = String.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                                NAME, Col.VndHabitual);
                        ret = m_db.ExecNonQuery(qry);
                    }
                    if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                    return ret == BD_Base.RET_SUCCESS;

                case CtrlDbVersion.DB_VERSION.V16:
                    {
                        // Adds TpTerc as SMALLINT NOT NULL with default '0', so rows already
                        // present get 0.
                        qry = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} NOT NULL DEFAULT '0';",
                            NAME, Col.TpTerc, "SMALLINT");
                        ret = m_db.ExecNonQuery(qry);
                        if (ret != BD_Base.RET_SUCCESS) ErrMsg = m_db.ErrMsg;
                        return ret == BD_Base.RET_SUCCESS;
                    }
            }

            // Also the result when V needs nothing from this table.
            return true;
        }

		/**************************************************************************************************/
    }
}
