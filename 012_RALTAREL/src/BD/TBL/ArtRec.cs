/*
 * Keeps one row of the TBL_Art table in memory as eleven fields. SetValues fills them from an
 * object array indexed by Art.Column.Number, and GetValues writes them back in the same order, so
 * the two must agree on column positions. Property setters go through the base OnPropertyChanged,
 * while Copy and the copy constructor behind Clone assign the fields directly. The short m_Flags
 * packs the stock-control switches. The Ctrl and Is methods read them with BitManipulation.GetBit,
 * and the Set methods rewrite m_Flags without going through OnPropertyChanged.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.Util;

namespace RALTAREL.BD.TBL
{
   public class ArtRec : TableRecord
   {
      /// <summary>
      /// Aliases of the Art column names, so callers of this record can name the code and
      /// description columns without reaching into Art.Column.
      /// </summary>
      public const string CampoCodArt = Art.Column.Name.CodArt, CampoDesign = Art.Column.Name.Design;
      /// <summary> Bits de Flags (os de Art.StkFlags) </summary>
      private struct Flag
      {
         /// <summary>
         /// Each member takes its value from the matching Art.StkFlags constant. The short type
         /// lets the methods below cast it straight to UInt16 for BitManipulation.
         /// </summary>
         public enum Number : short
         {
            Nr_Serie = Art.StkFlags.STKCtrlNSeri, Lotes = Art.StkFlags.STKCtrlLotes, Data_Val = Art.StkFlags.STKCtrlDtVal,
            Qtd_A = Art.StkFlags.STKCtrlQtAlt, Desc_By_Value = Art.StkFlags.STKTpDscnt, Suspenso = Art.StkFlags.STKSuspenso,
            Lote_Main_Ctrl = Art.StkFlags.STKMainCtrlLote, Dt_Val_Main_Ctrl = Art.StkFlags.STKMainCtrlDtVal
         }
      }
/*Varáveis Privadas*/
//#region Vars
      private string		m_CodArt;
      private string    m_Design;
      /// <summary>
      /// Packed switches, read through the Flags property or the Ctrl and Is methods, and changed
      /// through Flags or the Set methods.
      /// </summary>
      private short     m_Flags;
      private double		m_Preco;
      private double		m_Qtd;
      private double		m_QtdA;
      private short		m_TxIVA;
      private short		m_TpArt;
      private byte      m_TabCpAdicArt;
      private byte      m_TabCpAdicAgr;
      /// <summary>
      /// A record from the default constructor keeps -1 until loaded. SetValues turns a DBNull
      /// identity into 0, so 0 and -1 stay distinguishable.
      /// </summary>
      private Int64     m_AI_Art = -1; // valor por defeito.- as TB_IDENTITY na têm valor por defeito

//#endregion
/*Construtores*/
//#region Constructors
      public ArtRec() 
      {
      }
      /// <summary>
      /// Loads every field from the current row of an updatable SqlCe result set through SetValues.
      /// </summary>
      public ArtRec(SqlCeUpdatableRecord rec)
      {
      	SetValues(rec);
      }
      /// <summary>
      /// Used by Clone, so the clone holds the same eleven values as the source.
      /// </summary>
      public ArtRec(ArtRec rec)
      {
        Copy(rec);
      }
//#endregion
/*Métodos virtuais Publicos*/
//#region Virtual Methods

		public override void Copy(Object another)
       	{
			// another must be an ArtRec. For any other type the cast gives null, and reading
			// rec.AI_Art on the next line throws.
			ArtRec	rec	=	another as ArtRec;
      	m_AI_Art	    =	rec.AI_Art;
		m_CodArt 		=	rec.CodArt;
		m_Design 		=	rec.Design;
        m_Flags         =   rec.Flags;
		m_Preco 		=	rec.Preco;
		m_Qtd 		    =	rec.Qtd;
		m_QtdA 		    =	rec.QtdA;
		m_TxIVA 		=	rec.TxIVA;
		m_TpArt 		=	rec.TpArt;
        m_TabCpAdicArt  =   rec.TabCpAdicArt;
        m_TabCpAdicAgr  =   rec.TabCpAdicAgr;
   	}
      
      /// <summary>
      /// The array position selects the column. Null and DBNull both become 0 or null, and numbers
      /// are parsed from ToString, so a boxed number of any numeric type or a numeric string is
      /// accepted. Positions past the array keep their old values. The method returns FieldCount
      /// (11), not the count read. Example: {5, "A1", null, "3"} gives AI_Art 5, CodArt "A1",
      /// Design null and Flags 3, leaving Preco onward unchanged.
      /// </summary>
      public override int SetValues(Object[] rec)
      {
      	Object	column = null;
      	for(int i = 0; i < rec.Length; i++)
      	{
	      	column = rec[i];
      		// Mapping null to DBNull lets each case below test a single value for "no data".
      		if (column == null)
	      		column = DBNull.Value;
   		    switch((Art.Column.Number)i) 
            { 
   		    	case Art.Column.Number.AI_Art:  	    m_AI_Art	  = column == System.DBNull.Value ? 0 : Int64.Parse(column.ToString()); break;
   		    	// A non-null value must already be a string. The cast throws for any other type
   		    	// instead of converting.
   		    	case Art.Column.Number.CodArt:  	    m_CodArt 	  = column == System.DBNull.Value ? null : (string)column;  break;
	       		case Art.Column.Number.Design:  	    m_Design 	  = column == System.DBNull.Value ? null : (string)column;  break;
	       		case Art.Column.Number.Flags:   	    m_Flags 	  = column == System.DBNull.Value ? (short)0 : short.Parse(column.ToString()); break;
	       		case Art.Column.Number.Preco:   	    m_Preco 	  = column == System.DBNull.Value ? 0 : double.Parse(column.ToString()); break;
	       		case Art.Column.Number.Qtd:     	    m_Qtd 		  = column == System.DBNull.Value ? 0 : double.Parse(column.ToString()); break;
	       		case Art.Column.Number.QtdA:    	    m_QtdA 		  = column == System.DBNull.Value ? 0 : double.Parse(column.ToString()); break;
	       		case Art.Column.Number.TxIVA:   	    m_TxIVA 	  = column == System.DBNull.Value ? (short)0 : short.Parse(column.ToString()); break;
	       		case Art.Column.Number.TpArt:   	    m_TpArt 	  = column == System.DBNull.Value ? (short)0 : short.Parse(column.ToString()); break;
                case Art.Column.Number.TabCpAdicArt:    m_TabCpAdicArt= column == System.DBNull.Value ? (byte)0 : byte.Parse(column.ToString()); break;
                case Art.Column.Number.TabCpAdicAgr:    m_TabCpAdicAgr= column == System.DBNull.Value ? (byte)0 : byte.Parse(column.ToString()); break;
            }
      	}
      	return FieldCount;
   	  }

      /// <summary>
      /// Fixed at 11 to match the cases in SetValues and the slots in GetValues. The setter ignores
      /// assignments.
      /// </summary>
      public override int FieldCount
      {
         get
         {
            return 11;
         }
         protected set
         {
         }
      }

      public override string TableName
      {
         get
         {
		 return "TBL_Art";
         }
         protected set
         {
         }
      }

      /// <summary>
      /// Slot i holds the field that SetValues reads from position i, so GetValues followed by
      /// SetValues restores the same values. Null strings are stored as null, not DBNull.
      /// </summary>
      public override Object[] GetValues()
      {
      	Object[]	rec = new Object[FieldCount];
     	rec[0]		= m_AI_Art ;
		rec[1]		= m_CodArt ;
		rec[2]		= m_Design ;
		rec[3]		= m_Flags ;
		rec[4]		= m_Preco ;
		rec[5]		= m_Qtd ;
		rec[6]		= m_QtdA ;
		rec[7]		= m_TxIVA ;
		rec[8]		= m_TpArt ;
        rec[9]      = m_TabCpAdicArt;
        rec[10]     = m_TabCpAdicAgr;
      	return rec;
      }
//#endregion
/*Propriedades*/
//#region Properties
      /*Identificador único global e incremental*/
      public  Int64 AI_Art
      {
         get { return m_AI_Art; }
         set { OnPropertyChanged ("AI_Art", ref m_AI_Art, ref value); }
      }
      
      public string CodArt
      {
         get { return m_CodArt; }
         // A null code is accepted. A longer code throws IndexOutOfRangeException before
         // OnPropertyChanged is called, so the stored code is not changed.
         set 
			{
				if (value != null && value.Length > Art.MAXLEN_CODART)
					throw new IndexOutOfRangeException("ArtRec.CodArt:O tamanho máximo permitido para o código de artigo é " + Art.MAXLEN_CODART);
				OnPropertyChanged ("CodArt", ref m_CodArt, ref value);
			}
      }
      /*Descrição do artigo*/
      public string Design
      {
         get { return m_Design; }
         // Unlike CodArt, an over-long description is cut to its first Art.MAXLEN_DESIGN
         // characters rather than rejected.
         set 
      	 	{
				if (value != null && value.Length > Art.MAXLEN_DESIGN)
					value = value.Substring(0, Art.MAXLEN_DESIGN);
				OnPropertyChanged ("Design", ref m_Design, ref value);
			}
      }

      /*Flags que definem o tipo de controlo a usar para o artigo*/
      public short Flags
      {
         get { return m_Flags; }
         set { OnPropertyChanged ("Flags", ref m_Flags, ref value); }
      }

      /*Preco do artigo*/
      public double Preco
      {
         get { return m_Preco; }
         set 
      	 	{
				OnPropertyChanged ("Preco", ref m_Preco, ref value);
			}
      }
      /*Quantidade*/
      public double Qtd
      {
         get { return m_Qtd; }
         set 
				{
					OnPropertyChanged ("Qtd", ref m_Qtd, ref value);
				}
      }
      public double QtdA
      {
         get { return m_QtdA; }
         set 
				{
					OnPropertyChanged ("QtdA", ref m_QtdA, ref value);
				}
      }
      /*Tabela do IVA*/
      public short TxIVA
      {
         get { return m_TxIVA; }
         set { OnPropertyChanged ("TxIVA", ref m_TxIVA, ref value); }
      }
      /*indica se é um artigo, encomenda ou obra*/
      public short TpArt
      {
         get { return m_TpArt; }
         set { OnPropertyChanged ("TpArt", ref m_TpArt, ref value); }
      }

      public byte TabCpAdicArt
      {
            get { return m_TabCpAdicArt; }
            set { OnPropertyChanged("TabCpAdicArt", ref m_TabCpAdicArt, ref value); }
      }

      public byte TabCpAdicAgr
      {
            get { return m_TabCpAdicAgr; }
            set { OnPropertyChanged("TabCpAdicAgr", ref m_TabCpAdicAgr, ref value); }
      }

//#endregion
/*Métodos Virtuais Públicos*/
//#region PublicVirtualMethods
      public override  object Clone() 
		{ return new ArtRec(this); }
      public override int CompareTo(Object obj)
      {
      	return 0;
      }
    
//#endregion
/*Métodos Publicos*/
//#region PublicMethods
      public override  bool Equals(ITableRecord other)
      {
        ArtRec	t;
        t = other as ArtRec;
        // other must be an ArtRec. The assertion reports any other type through Trace.
        Trace.Assert(t != null, "ArtRec.Equals:A comparação deve ser com objectos do mesmo tipo.");
      			
      	// Strings compare by value with ==, and prices and quantities compare as exact doubles.
      	// Two records that differ only in AI_Art are therefore not equal.
      	bool equals =	m_AI_Art 	== t.AI_Art &&
						m_CodArt 	== t.CodArt	&&
						m_Design	== t.Design	&&
						m_Flags 	== t.Flags	&&
						m_Preco	    == t.Preco	&&
						m_Qtd 		== t.Qtd	&&
						m_QtdA 		== t.QtdA	&&
						m_TxIVA 	== t.TxIVA	&&
						m_TpArt	    == t.TpArt  &&
                        m_TabCpAdicArt == t.TabCpAdicArt &&
                        m_TabCpAdicAgr == t.TabCpAdicAgr;
      	return equals;
      }


        /// <summary>
        /// A byte of 0 means no table is set. Any value from 1 to 255 counts as having one.
        /// </summary>
        public bool HasCDUArt()
        {
            return m_TabCpAdicArt > 0;
        }
        public bool HasCDUAgr()
        {
            return m_TabCpAdicAgr > 0;
        }
        /// <summary>
        /// Each of these readers passes m_Flags, reinterpreted as unsigned, together with the
        /// Flag.Number value for its switch, to BitManipulation.GetBit.
        /// </summary>
        public bool CtrlNrSerie()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Nr_Serie);
        }
        public bool CtrlLotes()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Lotes);
        }
        public bool CtrlDtVal()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Data_Val);
        }
        public bool CtrlQtdA()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Qtd_A);
        }
        public bool CtrlDescByValue()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Desc_By_Value);
        }
        public bool IsSuspenso()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Suspenso);
        }
        public bool IsLoteMainCtrl()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Lote_Main_Ctrl);
        }
        public bool IsDtValMainCtrl()
        {
            return BitManipulation.GetBit((UInt16)m_Flags, (UInt16)Flag.Number.Dt_Val_Main_Ctrl);
        }
        /// <summary>
        /// Has no bit of its own and gives exactly the result of CtrlNrSerie.
        /// </summary>
        public bool IsNrSerieMainCtrl()
        {
            if (CtrlNrSerie())
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when at least one of serial number, lot or expiry-date control is on.
        /// </summary>
        public bool HasAgr()
        {
            return CtrlNrSerie() || CtrlLotes() || CtrlDtVal();
        }
        /// <summary>
        /// Se o prod tem prço ou não.- ex: servicos
        /// </summary>
        /// <returns></returns>
        public bool HasPrice()
        {
            // Only a strictly positive price counts. A price of 0 or below reports no price.
            return m_Preco > 0;
        }
        /// <summary>
        /// Every Set method follows this pattern: it widens m_Flags to UInt16, changes one switch
        /// and casts back to Int16. In the default unchecked context a set top bit comes back as a
        /// negative short without error. It does not raise OnPropertyChanged as the Flags setter
        /// does.
        /// </summary>
        public void SetCtrlNrSerie(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Nr_Serie, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetCtrlLotes(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Lotes, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetCtrlDtVal(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Data_Val, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetCtrlQtdA(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Qtd_A, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetCtrlDescByValue(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Desc_By_Value, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetIsSuspenso(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Suspenso, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetLoteMainCtrl(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Lote_Main_Ctrl, onoff);
            m_Flags = (Int16)bitmask;
        }
        public void SetDtValMainCtrl(bool onoff)
        {
            UInt16 bitmask = (UInt16)m_Flags;
            BitManipulation.SetBit(ref bitmask, (UInt16)Flag.Number.Dt_Val_Main_Ctrl, onoff);
            m_Flags = (Int16)bitmask;
        }
//#endregion
   }
}
